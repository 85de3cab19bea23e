using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Plays the game through the example as a player would, and keeps what it prints.</summary>
    public abstract class Play : IDisposable
    {
        private readonly StringWriter printed = new StringWriter();
        private readonly TextWriter console = Console.Out;

        protected Play()
        {
            Console.SetOut(printed);
            Fresh();
        }

        /// <summary>Forgets the last game, as a new run of the program would start without it.</summary>
        protected static void Fresh()
        {
            new GameObject().AddComponent<MainMenu>().ClearGame();
            Engine.Reset();
        }

        public void Dispose()
        {
            Console.SetOut(console);
            Assert.DoesNotContain("Exception", printed.ToString());
        }

        protected string Printed => printed.ToString();

        /// <summary>Plays command lines as the example reads them.</summary>
        protected static void Do(params string[] lines)
        {
            foreach (string line in lines) Program.Play(line);
        }

        protected static void Boot(int seed = 1) => Program.Boot(seed);

        /// <summary>Starts a game from the main menu; the start message has gone when it returns.</summary>
        protected static void StartGame(string mode = "Vs Player", int seed = 1)
        {
            Boot(seed);
            Do("button Play", "button " + mode, "wait 2");
        }

        protected static TileLogic Tile(int x, int y) => GlobalSettings.instance.tableLogic.tileLogics[x, y];

        protected static string At(TileLogic tile) => string.Format(CultureInfo.InvariantCulture, "{0} {1}",
            tile.x * 1.732f + (tile.y % 2 != 0 ? 0.866f : 0f), tile.y * 1.5f);

        protected static void Click(TileLogic tile) => Do("click " + At(tile));

        protected static PlayerLogic Turn => TurnManager.instance.GetWhoseTurn();

        protected static UnitLogic[] Germs(PlayerLogic player) =>
            UnitLogic.unitLogicsByID.Values.Where(u => u.playerLogic == player).ToArray();

        protected static T Shown<T>(string name) => GameObject.Find(name).GetComponent<T>();
    }
}
