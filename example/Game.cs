// Хост игры: собирает сцену, как редактор Unity, и передаёт ей команды игрока
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Game
{
    /// <summary>
    /// Each Engine.Step with this length advances game time by Frame times Time.timeScale, and
    /// Command turns a number of seconds into a count of such frames.
    /// </summary>
    const float Frame = 0.1f; //Длина кадра в секундах
    public static GameManager gm;
    /// <summary>
    /// These are the three Buttons components made in Build. Command routes each purchase to its
    /// own button and sends restart and exit through the attack button.
    /// </summary>
    public static Buttons attack, friend, moreTime;

    static void Main() => Run(Console.In, Console.Out);

    public static void Run(TextReader input, TextWriter output)
    {
        Load();
        output.WriteLine(Screen());
        // Each input line gives exactly one output line, even for an unknown command. The loop
        // ends at the end of input or when Engine.quit becomes true after a command.
        for (string line; !Engine.quit && (line = input.ReadLine()) != null;) output.WriteLine(Command(line));
    }

    public static void Load()
    {
        // Run can be called more than once in the same process, so the flag left by a previous
        // exit is cleared first.
        Engine.quit = false;
        // LoadScene clears every object, invoke and pending destroy in the stub engine before it
        // calls the registered builder, so each Load starts from a freshly built scene.
        SceneManager.scenes["Game"] = Build;
        SceneManager.LoadScene("Game");
        // One frame runs Start on every live script before the first screen is printed.
        Engine.Step(Frame);
    }

    public static string Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0;
        switch (words.FirstOrDefault())
        {
            // The click goes to the first active Enemy in scene order, through its OnMouseDown.
            // The command needs an enemy to be present in the scene.
            case "click": Engine.Click(UnityEngine.Object.FindObjectOfType<Enemy>().gameObject); break;
            case "attack": attack.AttackAdd(); break;
            case "friend": friend.SpawnTeam(); break;
            case "time": moreTime.AddTime(); break;
            case "restart": attack.Restart(); break;
            case "exit": attack.Exit(); break;
            // This case matches only "wait" with exactly one number, parsed with the invariant
            // culture so the decimal point is always '.'. Forms such as "wait" or "wait x" fall
            // through to the unknown-command reply, and seconds stays 0 for every other command.
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds): break;
            default: return "Неизвестная команда: " + line;
        }
        // The loop runs Math.Max(1, round(seconds / Frame)) frames. For example, "wait 1" gives 10
        // frames and "wait 0.01" rounds to 0 and still gives 1. Every other command, and a
        // negative wait, advances exactly one frame.
        for (int i = 0; i < Math.Max(1, MathF.Round(seconds / Frame)); i++) Engine.Step(Frame);
        return Screen();
    }

    /// <summary>
    /// The screen reads only the UI texts and slider that the game scripts update. The game-over
    /// line appears only while the panel is active.
    /// </summary>
    static string Screen() =>
        $"{gm.goldText.text} | {gm.damageText.text} | {gm.timeText.text} | HP врага: {gm.enemySlider.value}/{gm.enemySlider.maxValue}\n" +
        $"Цены: атака {attack.buttonAddCostText.text}, друг {friend.buttonAddCostText.text}, время {moreTime.buttonAddCostText.text}" +
        (gm.gameOverPanel.activeSelf ? "\nИгра окончена. " + gm.enemyScoreText.text : "");

    /// <summary>
    /// Every object made through At joins the scene at once. The ones passed to Prefab are taken
    /// out again and serve only as templates for Instantiate.
    /// </summary>
    static void Build() //Сцена игры
    {
        gm = New<GameManager>();
        gm.playerDamage = 1;
        gm.enemySlider = New<Slider>();
        gm.goldText = New<Text>();
        gm.damageText = New<Text>();
        gm.timeText = New<Text>();
        gm.enemyScoreText = New<Text>();
        gm.spawnPoint = At(5).transform;
        gm.goldPrefab = Prefab(At(5));
        gm.gameOverPanel = At(0);
        gm.gameOverPanel.SetActive(false);

        var enemy = New<Enemy>();
        enemy.enemyMaxHp = 5;
        enemy.goldDrop = 10;
        enemy.gameObject.AddComponent<Animator>();
        // The enemy template is removed from the scene, so any enemy that is found later is a copy
        // made from gm.enemies.
        gm.enemies = new[] { Prefab(enemy.gameObject) };

        var hero = New<Hero>(-5);
        hero.gameObject.AddComponent<Animator>();
        hero.electroBallSpawnPoint = hero.transform;
        var ball = New<ElectroBall>();
        // The speed field is not public, so it is set by reflection. If the field is renamed,
        // GetField returns null and SetValue throws a NullReferenceException.
        typeof(ElectroBall).GetField("speed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ball, 20f); //[SerializeField]
        hero.electroBallPrefab = Prefab(ball.gameObject);

        var bullet = New<TeamBullets>();
        bullet.speed = 10;
        bullet.damage = 1;
        var teammate = New<Teammate>();
        teammate.bulletPrefab = Prefab(bullet.gameObject);

        attack = Button(10);
        attack.damageAdd = 1;
        friend = Button(10);
        friend.friendPrefab = Prefab(teammate.gameObject);
        moreTime = Button(10);
    }

    static GameObject At(float x)
    {
        var g = new GameObject();
        g.transform.position = new Vector2(x, 0);
        return g;
    }

    static T New<T>(float x = 0) where T : Component, new() => At(x).AddComponent<T>();

    /// <summary>
    /// Removing the object from Engine.scene does not destroy it. It only hides it from Components,
    /// so it gets no Start or Update and FindObjectOfType does not find it.
    /// </summary>
    static GameObject Prefab(GameObject g) //Префаб не лежит на сцене
    {
        Engine.scene.Remove(g);
        return g;
    }

    /// <summary>
    /// Every button starts at the given cost and has its own cost Text, which Screen prints.
    /// </summary>
    static Buttons Button(float goldCost)
    {
        var b = New<Buttons>();
        b.goldCost = goldCost;
        b.buttonAddCostText = New<Text>();
        return b;
    }
}
