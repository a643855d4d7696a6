/*
 * Lets any code end the game by finding the scene's GameView and passing it the final score.
 */
using UnityEngine;
using SA.IOSNative.AppRateKit;
using System;

namespace Navigation
{
    public class EndGame
    {
        public EndGame()
        {

        }

        public static void Call(int score)
        {
            // FindObjectOfType returns null when no GameView is loaded.
            GameView gameView = UnityEngine.Object.FindObjectOfType(typeof(GameView)) as GameView;
            gameView.EndGame(score);
        }
    }
}
