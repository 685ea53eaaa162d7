/*
 * The tests check how deployMines fills rings of 15 slots sized by CashBoosterLevel, how a blown
 * mine holds its slot before going back to the pool, and how resetPower clears every mine.
 */
using System;
using UnityEngine;
using Xunit;

public class MineTests : SceneTest
{
    /// <summary>
    /// Levels 0, 4 and 5 give 1, 3 and 5 rings; ring r has radius 10 + 3r and damage 12 + 6r +
    /// level, and is turned half a step, so mine 15 sits at 372°, that is 12°, radius 13.
    /// </summary>
    [Theory]
    [InlineData(0, 1)]
    [InlineData(4, 3)]
    [InlineData(5, 5)]
    public void MinesLayStaggeredRingsByBoosterLevel(int level, int rings)
    {
        PlayerPrefs.SetInt("CashBoosterLevel", level);
        PlayerLoop.Frame();
        scene.mines.deployMines();
        MineItemScript[] planted = Planted();
        Assert.Equal(15 * rings, planted.Length);
        for (int i = 0; i < planted.Length; i++)
        {
            int ring = i / 15;
            double radius = 10 + 3 * ring, angle = (i * 24 + ring * 12) * Math.PI / 180;
            Assert.Equal(radius * Math.Cos(angle), planted[i].transform.position.x, 0.01);
            Assert.Equal(radius * Math.Sin(angle), planted[i].transform.position.z, 0.01);
            Assert.Equal(12 + 6 * ring + level, planted[i].Damage);
        }
    }

    [Fact]
    public void BlownMineFreesItsSlotAfterTheWaitAndGoesBackToThePool()
    {
        PlayerLoop.Frame();
        scene.mines.deployMines();
        scene.mines.deployMines();
        Assert.Equal(15, Planted().Length);
        MineItemScript mine = Planted()[3];
        Vector3 slot = mine.transform.position;
        // The blown mine keeps its slot for between 1.4 s and 1.6 s, then deactivates, and the
        // next deploy reuses that same object at the same spot.
        mine.onRecycle();
        Assert.False(mine.renderer.enabled || mine.collider.enabled);
        Assert.True(mine.particles.emit);
        PlayerLoop.Run(1.4f);
        scene.mines.deployMines();
        Assert.Equal(15, Planted().Length);
        PlayerLoop.Run(0.2f);
        Assert.False(mine.gameObject.activeSelf);
        Assert.False(mine.particles.emit);
        scene.mines.deployMines();
        Assert.Equal(15, Planted().Length);
        Assert.True(mine.gameObject.activeSelf && mine.renderer.enabled);
        Assert.Equal(slot, mine.transform.position);
    }

    [Fact]
    public void ResetRecyclesEveryMineAndRereadsTheLevel()
    {
        PlayerLoop.Frame();
        scene.mines.deployMines();
        // The new level takes effect only after resetPower has recycled every mine; the next
        // deploy then lays 45 mines, three rings.
        PlayerPrefs.SetInt("CashBoosterLevel", Constants.LV_AIRSTRIKE_2);
        scene.mines.resetPower();
        PlayerLoop.Frame();
        Assert.Empty(Planted());
        scene.mines.deployMines();
        Assert.Equal(45, Planted().Length);
    }
}
