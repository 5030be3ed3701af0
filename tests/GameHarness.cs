using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace FrogSplash.Tests
{
    /// <summary>
    /// One real Game1 for all tests, started as Program starts it, with saves under a temporary
    /// home folder. Keys are handed to MonoGame's keyboard, so each screen reads them itself.
    /// </summary>
    static class GameHarness
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "frogsplash-tests-" + Environment.ProcessId);
        public static readonly Game1 Game;
        public static readonly string SaveFile = Path.Combine(Home, "SavedGames", "BoomKikkerSaveGame", "savegame.sav");

        static GameHarness()
        {
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);
            Game = new Game1();
            Game.RunOneFrame();
            // Started as a player starts it: Enter on the splash chooses the storage device.
            Tap(Keys.Enter);
            WaitForSaveFile();
        }

        public static void WaitForSaveFile()
        {
            for (int i = 0; i < 100 && Config.filename == null; i++)
                System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// A new game at the given level, already past its first frame, with every trophy earned
        /// so that no popup stops the input.
        /// </summary>
        public static Play NewGame(int level = 1)
        {
            Play play = Fresh<Play>("m_objPlay");
            Play.CurrentLevel = level;
            Play.CurrentScore = 0;
            Play.MaxDiscards = 3;
            Play.GameOver = false;
            Play.TrophyPop = 0;
            MainMenu.Sound = true;
            MainMenu.Music = true;
            ReadFile.Read = true;
            for (int i = 0; i < Game1.nTrophy.Length; i++)
                Game1.nTrophy[i] = 1;
            Game1.ControlTrigger = 0;
            Phase = 2;
            Hold();
            Frame();
            return play;
        }

        public static int[,,] Board(Play play)
        {
            return Get<int[,,]>(play, "BoardData");
        }

        /// <summary>
        /// Puts a tile on a board cell as a placement would.
        /// </summary>
        public static void Put(Play play, int x, int y, int shape, int color)
        {
            Board(play)[x, y, 0] = shape;
            Board(play)[x, y, 1] = color;
            Board(play)[x, y, 2] = 1;
        }

        public static int[] Hand(Play play)
        {
            return Get<int[]>(play, "ShapeColor");
        }

        public static string[] SaveLines()
        {
            return File.ReadAllLines(SaveFile);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)Member(target, name).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            Member(target, name).SetValue(target, value);
        }

        static FieldInfo Member(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static int Phase
        {
            get { return Get<int>(Game, "m_nGamePhase"); }
            set { Set(Game, "m_nGamePhase", value); }
        }

        /// <summary>
        /// Puts a newly loaded screen of type T into Game1 in place of the one it holds, so a test
        /// starts from the screen's own first state.
        /// </summary>
        public static T Fresh<T>(string field) where T : new()
        {
            T screen = new T();
            Call(screen, "Load", Get<ContentManager>(Game, "contentManager"), "Content");
            Set(Game, field, screen);
            return screen;
        }

        public static void Hold(params Keys[] keys)
        {
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new List<Keys>(keys) });
        }

        /// <summary>
        /// One frame of the game: Update, then Draw.
        /// </summary>
        public static void Frame()
        {
            GameTime time = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));
            Call(Game, "Update", time);
            Call(Game, "Draw", time);
        }

        /// <summary>
        /// Presses each key for one frame and lets it go for one frame.
        /// </summary>
        public static void Tap(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                Hold(key);
                Frame();
                Hold();
                Frame();
            }
        }

        public static KeyboardState Key(params Keys[] keys)
        {
            return new KeyboardState(keys);
        }

        public static GamePadState Pad(params Buttons[] buttons)
        {
            return new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
        }
    }
}
