using UnityEngine;

/// <summary>
/// The project settings the editor keeps outside the scenes: the layer table, the layer pairs that
/// ignore each other, the version and the screen size. Tags ("MainCamera", "Explosion") are plain
/// strings on the objects in the engine stand-in, so they need no table here.
/// </summary>
public static class Settings
{
    /// <summary>
    /// User layers from 8 on, the names LayerDefind asks for.
    /// </summary>
    static readonly string[] userLayers =
    {
        "Player", "Zombie", "Bullet", "Land", "Coin", "Ammor", "RocketHelicopter", "People", "GatePeople", "BulletEnemy"
    };

    /// <summary>
    /// Pairs that never touch, read from what the scripts' trigger and collision handlers expect:
    /// the player's bullets hit enemies and boxes only (a plain Bullet hides on any contact), enemy
    /// bullets hit the player and the land, rockets explode on the land, pickups meet the player and
    /// the land, the person walks through everything but the land, enemies and the gate.
    /// </summary>
    static readonly string[,] ignoredPairs =
    {
        { "Player", "Player" }, { "Player", "Bullet" }, { "Player", "People" }, { "Player", "GatePeople" },
        { "Player", "RocketHelicopter" },
        { "Zombie", "Zombie" }, { "Zombie", "Coin" }, { "Zombie", "Ammor" }, { "Zombie", "GatePeople" },
        { "Zombie", "BulletEnemy" }, { "Zombie", "RocketHelicopter" },
        { "Bullet", "Default" }, { "Bullet", "Bullet" }, { "Bullet", "Land" }, { "Bullet", "Coin" }, { "Bullet", "Ammor" },
        { "Bullet", "People" }, { "Bullet", "GatePeople" }, { "Bullet", "BulletEnemy" }, { "Bullet", "RocketHelicopter" },
        { "Coin", "Coin" }, { "Coin", "Ammor" }, { "Coin", "People" }, { "Coin", "GatePeople" },
        { "Coin", "BulletEnemy" }, { "Coin", "RocketHelicopter" },
        { "Ammor", "Ammor" }, { "Ammor", "People" }, { "Ammor", "GatePeople" }, { "Ammor", "BulletEnemy" },
        { "Ammor", "RocketHelicopter" },
        { "RocketHelicopter", "RocketHelicopter" }, { "RocketHelicopter", "People" },
        { "RocketHelicopter", "GatePeople" }, { "RocketHelicopter", "BulletEnemy" },
        { "People", "People" }, { "People", "BulletEnemy" },
        { "GatePeople", "GatePeople" }, { "GatePeople", "Land" }, { "GatePeople", "BulletEnemy" },
        { "BulletEnemy", "BulletEnemy" }
    };

    /// <summary>
    /// Fills the layer table; must run before any script class reads LayerDefind.
    /// </summary>
    public static void Apply()
    {
        string[] names = Engine.LayerNames;
        names[0] = "Default";
        names[5] = "UI";
        for (int i = 0; i < userLayers.Length; i++)
            names[8 + i] = userLayers[i];
        for (int i = 0; i < ignoredPairs.GetLength(0); i++)
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer(ignoredPairs[i, 0]), LayerMask.NameToLayer(ignoredPairs[i, 1]));
        Application.version = "1.0";
        Screen.width = 1280;
        Screen.height = 720;
    }
}
