using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace Nasty
{
    // Top-level game state
    public enum GameStates
    {
        /// <summary>
        /// Startup state
        /// </summary>
        PreLoad,

        /// <summary>
        /// Loading state
        /// </summary>
        Load,

        /// <summary>
        /// Intro state
        /// </summary>
        Intro,

        /// <summary>
        /// Nasty banner state
        /// </summary>
        Title,


        /// <summary>
        /// Members are numbered implicitly from 0 in declaration order, so MainMenu is 4 and Menu
        /// is 5. Inserting or reordering a member shifts every later value, which matters wherever
        /// a state is stored or compared as a number.
        /// </summary>
        MainMenu,

        Menu,

        /// <summary>
        /// In-game state
        /// </summary>
        Normal,

        /// <summary>
        /// Paused game state
        /// </summary>
        Paused,

        /// <summary>
        /// Slider to show game over
        /// </summary>
        GameOver,

        Credits,

        Join,

        JoinBattle,

        Help,

        Options,

        UnlockGame,

        HighScores,

        HelpInGame,

        OptionsInGame,

        BattleLobby,

        BattleMode,

        BattleOver,

        BattlePaused,

        BattleHelpInGame,

        BattleOptionsInGame,

        Exit,

        DifficultyLevel,

        StartingLevel,

        EndStory,

        ThanksForPlaying,

        GotNasty
    }
}
