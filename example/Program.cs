using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start, in place of Unity's player and scene files: makes the scenes from src/'s behaviours
/// (the art is a blank placeholder), feeds typed input, steps frames and prints the scene.
/// </summary>
public static class Program
{
    public static readonly GameObject Bullet = Shot("Bullet", "PlayerProjectile");
    public static readonly GameObject Shrooms = Shot("Shrooms", "PlayerProjectile");
    public static readonly GameObject EnemyBullet = Shot("EnemyBullet", "EnemyProjectile");
    public static readonly GameObject Enemy = Prefab("Enemy", "Enemy", 0.3f);
    public static readonly GameObject Player = Prefab("Player", "Untagged", 0.3f);
    public static readonly GameObject Tile = new GameObject("Tile");

    static Program()
    {
        Enemy.AddComponent<MoveFoward>();
        Enemy.AddComponent<FacePlayer>();
        Set(Enemy.AddComponent<EnemyShot>(), "enemybulletPrefab", EnemyBullet);
        Enemy.AddComponent<DamageHandler>();
        Player.AddComponent<PlayerMovement>();
        PlayerShot playerShot = Player.AddComponent<PlayerShot>();
        Set(playerShot, "bulletPrefab", Bullet);
        Set(playerShot, "shroomsPrefab", Shrooms);
        Player.AddComponent<DamageHandler>();
        Tile.AddComponent<SpriteRenderer>().sprite = new Sprite { bounds = new Bounds { size = new Vector3(1, 1) } };

        Application.scenes["scene1"] = () => Add("Menu").AddComponent<ButtonManager>();
        Application.scenes["scene2"] = () =>
        {
            CameraMovement camera = Add("Main Camera").AddComponent<CameraMovement>();
            Add("PlayerSpawner").AddComponent<PlayerSpawner>().playerPrefab = Player;
            Set(Add("EnemySpawner").AddComponent<EnemySpawner>(), "enemyPrefab", Enemy);
            Set(Add("LevelManager").AddComponent<LevelManager>(), "tile", Tile);
            Add("GameManager").AddComponent<GameManager>();
            // The camera follows the player that the spawner makes as the scene begins.
            Engine.Start();
            Set(camera, "player", GameObject.Find("Player(Clone)"));
        };
    }

    static GameObject Prefab(string name, string tag, float radius)
    {
        var prefab = new GameObject(name) { tag = tag };
        prefab.AddComponent<CircleCollider2D>().radius = radius;
        return prefab;
    }

    static GameObject Shot(string name, string tag)
    {
        GameObject shot = Prefab(name, tag, 0.1f);
        shot.AddComponent<MoveFoward>();
        shot.AddComponent<SelfDestruct>();
        return shot;
    }

    static GameObject Add(string name)
    {
        var obj = new GameObject(name);
        Engine.objects.Add(obj);
        return obj;
    }

    /// <summary>Sets a serialized field by name, as Unity's loader does.</summary>
    static void Set(Component component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);

    /// <summary>Loads the first scene, the menu.</summary>
    public static void Begin() => Application.LoadLevel("scene1");

    /// <summary>
    /// One typed line: Play or Quit presses that menu button; otherwise key names to hold, then a
    /// number of frames to step. Returns false, having said so, for an unknown word.
    /// </summary>
    public static bool Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        ButtonManager menu = UnityEngine.Object.FindObjectOfType<ButtonManager>();
        if (menu != null && words is ["Play"] or ["Quit"])
        {
            if (words[0] == "Play") menu.Play(); else menu.Quit();
            return true;
        }
        var keys = new List<KeyCode>();
        int frames = 0;
        foreach (string word in words)
        {
            if (int.TryParse(word, out int number)) frames = number;
            else if (Enum.TryParse(word, out KeyCode key)) keys.Add(key);
            else
            {
                Console.WriteLine($"unknown word: {word}");
                return false;
            }
        }
        Input.held.Clear();
        Input.held.UnionWith(keys);
        for (int i = 0; i < frames; i++) Engine.Frame();
        return true;
    }

    public static void Main()
    {
        Begin();
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
        {
            if (!Do(line)) continue;
            Console.WriteLine($"frame {Time.frameCount}");
            foreach (GameObject obj in Engine.objects)
            {
                Vector3 position = obj.transform.position;
                Console.WriteLine($"  {obj.name} {position.x:0.##} {position.y:0.##} {position.z:0.##} {obj.transform.rotation.eulerAngles.z:0.#}");
            }
        }
    }
}
