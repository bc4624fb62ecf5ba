public abstract class GameMode {

    public abstract bool IsGameWon(Player[] players, out Player winningPlayer);
}
