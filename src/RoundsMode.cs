/*
 * A round is won when exactly one player is alive, and that player is returned as the winner.
 */
using UnityEngine;

internal class RoundsMode : GameMode {

    public override bool IsGameWon(Player[] players, out Player winningPlayer)
    {
        bool isWin = false;
        winningPlayer = null;

        Player alive = null;
        int aliveCount = 0;

        foreach (var item in players)
        {
            if (item.Alive)
            {
                aliveCount++;
                alive = item;
            }
        }

        // No survivors gives no win and a null winner, and two or more keep the round going.
        if(aliveCount == 1)
        {
            winningPlayer = alive;
            isWin = true;
        }
            

        return isWin;
    }
}
