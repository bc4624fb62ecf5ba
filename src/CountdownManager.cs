using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives this object's Text for the countdown and for the winner messages.
/// </summary>
public class CountdownManager : MonoBehaviour {

    public AudioClip numbersSound, goSound;

    UnityEngine.UI.Text textComponent;

    public String[] countdownText = new String[] { "3", "2", "1", "Start!" };

    private void Start()
    {
        textComponent = GetComponent<UnityEngine.UI.Text>();
        textComponent.text = string.Empty;
    }

    private void Update()
    {

    }

    public void StartCountdown()
    {
        StartCoroutine(DoCountdown());
    }

    public IEnumerator DoCountdown()
    {
        // Wait briefly
        yield return new WaitForSeconds(0.1f);

        // Set count to the length of the texts
        int count = countdownText.Length;

        // count runs from length-1 down to 0, so only the last entry plays the go sound. The
        // defaults give 3, 2, 1, 0.
        foreach (String s in countdownText)
        {
            // A destroyed Text component tests false here and ends the countdown.
            if (textComponent)
            {
                // Subtract from the count
                count -= 1;

                // Play a sound
                PlayCountDownSound(count);

                textComponent.text = s;
            }
            else
            {
                break;
            }

            // WaitForSeconds uses scaled time, so a timeScale of 0 stalls the countdown.
            yield return new WaitForSeconds(1);
        }

        // Hide the text
        textComponent.text = string.Empty;

        // Only motors that exist now get enabled. Any spawned later are not.
        PlayerMotor[] players = FindObjectsOfType<PlayerMotor>();

        foreach (PlayerMotor p in players)
        {
            // Enable the movement on the player
            p.canMove = true;
        }
    }

    public void PlayCountDownSound(int count)
    {
        // Don't do anything if the clips are empty
        if (goSound == null || numbersSound == null)
            return;

        // Play a sound based on the count
        AudioSource.PlayClipAtPoint(count == 0 ? goSound : numbersSound, Vector3.zero);
    }

    /// <summary>
    /// The colour tag needs rich text enabled on the Text, and the hex must come without a leading
    /// '#'.
    /// </summary>
    public void ShowRoundWinner(Player winningPlayer, Action callback)
    {
        // Get the color
        string c = HexColorConverter.ColorToHex(winningPlayer.Manager.color);

        // Set the text with the color of the player
        string s = "Player <color=#" + c + ">" + winningPlayer.ID + "</color> has won the round!";

        // Show it
        StartCoroutine(ShowText(s, 2, callback));
    }

    public void ShowGameWinner(Player winningPlayer, Action callback)
    {
        // Get the color
        string c = HexColorConverter.ColorToHex(winningPlayer.Manager.color);

        // Set the text with the color of the player
        string s = "Player <color=#" + c + ">" + winningPlayer.ID + "</color> has won the game!";

        // Show it
        StartCoroutine(ShowText(s, 4, callback));
    }

    /// <summary>
    /// callback runs only after the text is cleared and must not be null.
    /// </summary>
    public IEnumerator ShowText(String text, float seconds, Action callback)
    {
        textComponent.text = text;
        yield return new WaitForSeconds(seconds);
        textComponent.text = string.Empty;
        callback();
    }
}
