public class Player {

    public PlayerManager Manager;
    public bool Alive = true;
    public int Score;

    public int ID
    {
        get { return Manager.ID; }
    }
}
