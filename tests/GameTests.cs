/*
 * The tests drive the game only through Game.Load and Game.Command and read the static state left
 * by them. Each test calls Load first because LoadScene clears the whole stub engine before the
 * scene is rebuilt. The numbers come from Build: an enemy with 5 HP that drops 10 gold, a player
 * damage of 1, and prices of 10.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Five clicks at 1 damage each bring one 5 HP enemy to zero, which yields 10 gold.
    /// </summary>
    static void Kill(int clicks = 5)
    {
        for (int i = 0; i < clicks; i++) Game.Command("click");
    }

    [Fact]
    public void ClicksKillEnemiesForGold()
    {
        Game.Load();
        var first = Object.FindObjectOfType<Enemy>();
        Game.Command("click");
        Assert.Equal(4, Game.gm.enemySlider.value);
        Assert.NotNull(Object.FindObjectOfType<ElectroBall>());
        Kill(4);
        // This passes because the stub's == treats a destroyed object as null.
        Assert.True(first == null);
        Assert.Equal(5, Object.FindObjectOfType<Enemy>().enemyHp);
        Assert.Equal(5, Game.gm.enemySlider.value);
        Assert.Equal(1, Game.gm.defeatedEnemy);
        Assert.Equal("Золото: 10", Game.gm.goldText.text);
        Game.Command("wait 1");
        Assert.Null(Object.FindObjectOfType<ElectroBall>());
    }

    [Fact]
    public void AttackIsBoughtOnlyWithEnoughGold()
    {
        Game.Load();
        Game.Command("attack");
        Assert.Equal("Урон: 1", Game.gm.damageText.text);
        Kill();
        // After one kill the 10 gold exactly covers the attack price, so the purchase leaves 0
        // gold and raises the price text to 12.
        Assert.Contains("Урон: 2", Game.Command("attack"));
        Assert.Equal(0, Game.gm.playerGold);
        Assert.Equal("12", Game.attack.buttonAddCostText.text);
        // At 2 damage, three clicks deal 6, which is enough for the second 5 HP enemy.
        Kill(3);
        Assert.Equal(2, Game.gm.defeatedEnemy);
    }

    [Fact]
    public void TeammateShootsTheEnemy()
    {
        Game.Load();
        Kill();
        Game.Command("friend");
        Assert.Equal(0, Game.gm.playerGold);
        // Five seconds run as 50 frames, which gives the teammate's bullets time to hit.
        Game.Command("wait 5");
        Assert.InRange(Game.gm.enemySlider.value, 1, 4);
    }

    [Fact]
    public void TimeIsBought()
    {
        Game.Load();
        Kill();
        int before = Game.gm.time;
        Game.Command("time");
        Assert.Equal(before + 10, Game.gm.time);
        Assert.Equal("15", Game.moreTime.buttonAddCostText.text);
    }

    [Fact]
    public void TimerEndsTheRoundAndFreezesIt()
    {
        Game.Load();
        Kill();
        Assert.Contains("Игра окончена. Счётчик убитых врагов: 1", Game.Command("wait 30"));
        Assert.Equal(0, Time.timeScale);
        // With timeScale at 0, Time.deltaTime is 0 and game time stops, so two waits give the same
        // screen.
        Assert.Equal(Game.Command("wait 5"), Game.Command("wait 5"));
    }

    [Fact]
    public void RestartGivesAFreshRound()
    {
        Game.Load();
        Kill();
        Game.Command("wait 30");
        var old = Game.gm;
        string screen = Game.Command("restart");
        Assert.True(old == null);
        Assert.Equal(0, Game.gm.defeatedEnemy);
        Assert.Equal("Золото: 0 | Урон: 1 | Осталось времени: 29 | HP врага: 5/5\nЦены: атака 10, друг 10, время 10", screen);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ExitEndsTheLoop()
    {
        var output = new StringWriter();
        // Exit stops the loop before the second line is ever read.
        Game.Run(new StringReader("exit\nwrong"), output);
        Assert.DoesNotContain("wrong", output.ToString());
    }
}
