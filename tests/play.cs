using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state across levels, as Unity does, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the start's own scene and frame code, with commands as a user types them.
public abstract class play {
    host game = new host();

    protected play() {
        buildGen.waveNumber = 0;
        buildGen.gameOverLock = false;
        buildGen.govDep = 0;
        buildGen.slotNum = 0;
        buildGen.playDreg = false;
        saveStats.money = 0;
        saveStats.waveNum = 0;
        Application.hasQuit = false;
        game.Load("border");
    }

    // Runs the commands and returns what the game printed meanwhile.
    protected string Run(params string[] lines) {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try {
            foreach (string line in lines) game.Run(line);
        }
        finally {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    protected static int Count(string prefab) => GameObject.scene.Count(g => g.name == prefab + "(Clone)");
}
