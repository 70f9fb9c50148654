/*
 * A line with any unknown word runs no frames. frame counts every Engine.Frame call across all
 * lines, and Status reports that total, not the frames of the last line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The host's part of Unity: builds the level, then runs frames from the lines typed, each
// "[frames] [key …]", and prints the level's state after each line.
Level level = new Level();
int frame = 0;
Console.WriteLine("Keys: LeftArrow RightArrow Space (jump) X (attack) Z (throw) E (door, lever).");
Console.WriteLine("Type [frames] [key ...] to hold the keys that many frames; an empty line is one frame.");
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A leading number is the frame count and is dropped from the keys. For example, "10
    // RightArrow" holds RightArrow for ten frames, "RightArrow" holds it for one, and an empty
    // line runs one frame with no key held.
    if (words.Length > 0 && int.TryParse(words[0], out int frames))
    {
        words = words[1..];
    }
    else frames = 1;
    List<KeyCode> keys = new List<KeyCode>();
    string unknown = null;
    foreach (string word in words)
    {
        // Enum.TryParse ignores case and also accepts numbers, so Enum.IsDefined turns away a
        // number that names no KeyCode, such as 9.
        if (Enum.TryParse(word, true, out KeyCode key) && Enum.IsDefined(key)) keys.Add(key);
        else unknown ??= word;
    }
    // Only the first unknown word is named, and the total frame count does not change.
    if (unknown != null)
    {
        Console.WriteLine($"'{unknown}' is no key; the keys are LeftArrow, RightArrow, Space, X, Z and E.");
        continue;
    }
    KeyCode[] held = keys.ToArray();
    // A count of zero or below runs no frame, but the state is still printed.
    for (int i = 0; i < frames; i++, frame++)
    {
        Engine.Frame(held);
    }
    Console.WriteLine(Status());
}

string Status()
{
    movement hero = level.hero.GetComponent<movement>();
    // Find skips inactive objects and returns null once the enemy has left the scene; Status shows
    // that as gone.
    EnemyMovement enemy = GameObject.Find("Enemy")?.GetComponent<EnemyMovement>();
    string screen = Level.Shows(level.gameOver) ? "game over" : Level.Shows(level.youWin) ? "you win" : "none";
    return $"frame {frame}: hero {At(level.hero.transform.position)} health {level.hero.GetComponent<PlayerHealth>().GetCurrentHealth()}"
        + $" hearts {Level.Width(level.hearts.m_FullHeartRect)}/{Level.Width(level.hearts.m_HalfHeartRect)}/{Level.Width(level.hearts.m_BaseHeartRect)}"
        + $" | sword {(hero.hasSword ? "held" : "at " + At(level.sword.transform.position))}"
        + $" | enemy {(enemy == null ? "gone" : "health " + enemy.health + " at " + At(enemy.transform.position))}"
        + $" | elevator y {level.elevator.transform.position.y:F2} | camera {At(level.camera.transform.position)} | screen {screen}";
}

static string At(Vector3 p) => $"({p.x:F2}, {p.y:F2})";
