/*
 * Builds one score display per player from a prefab, keyed by Player, and shows each score as a
 * row of bar characters in the player's colour. InitializeScoreController must run before
 * SetScore, which ignores players it has not registered.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScoreContainerController : MonoBehaviour
{
    public GameObject PlayerScoreViewerPrefab;

    private Dictionary<Player, ScoreViewer> scoreViewers = new Dictionary<Player, ScoreViewer>();

    public void SetScore(Player player)
    {
        // Null or unregistered players are ignored.
        if(player != null && scoreViewers.ContainsKey(player) == true)
        {
            ScoreViewer sv = null;
                        scoreViewers.TryGetValue(player, out sv);

            if(sv != null)
            {
                sv.SetScore(player.Score);
            }
        }
    }

    public void InitializeScoreController(Player[] players)
    {
        foreach(var item in players)
        {
            GameObject scoreContainer = Instantiate(PlayerScoreViewerPrefab);
                       scoreContainer.transform.position = Vector3.zero;
                       scoreContainer.transform.localScale = Vector3.one;
                       // Passing false keeps the zero position and unit scale as local values
                       // under this container.
                       scoreContainer.transform.SetParent(this.transform, false);

            // Uses the first Image and Text found in the prefab's children, both tinted with the
            // player's colour.
            ScoreViewer sv = new ScoreViewer(scoreContainer.GetComponentInChildren<Image>(), scoreContainer.GetComponentInChildren<Text>(), item.Manager.color);
                        sv.SetScore(0);

            // Dictionary.Add throws if a player appears twice or initialization runs again for the
            // same player.
            scoreViewers.Add(item, sv);
        }
    }

    private class ScoreViewer
    {
        public Image ScoreIcon;
        public Text ScoreText;

        public ScoreViewer(Image image, Text text, Color color)
        {
            this.ScoreIcon = image;
            this.ScoreText = text;
            ScoreIcon.color = color;
            ScoreText.color = color;
        }

        public void SetScore(int score)
        {
            if(ScoreText)
            {
                string s = string.Empty;

                // A score of 3 gives "|||"; zero or a negative score leaves the text empty.
                for(int i = 0; i < score; i++)
                {
                    s += "|";
                }

                ScoreText.text = s;
            }
        }
    }
}
