/*
 * Exercises the level scene, where Scenes.RhinoRun() sends the rhino into a stone. Checks
 * breaking, element drops and cave stone placement. Game counters are read from
 * GameManager._GM.tempStats and the rhino's animator triggers.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Nothing here calls its Breakable method, so it is reached only by name. Each call adds one
    /// to breaks.
    /// </summary>
    class Hitter : MonoBehaviour
    {
        public int breaks;

        void Breakable()
        {
            breaks++;
        }
    }

    [Fact]
    public void StoneBreaksOnceAndIsWholeWhenEnabledAgain()
    {
        Scenes.Level();
        Hitter hitter = Scenes.rhino.gameObject.AddComponent<Hitter>();
        Breakable stone = Scenes.stone;
        // Two runs into the same stone must give one break, one counter step and a single "Break"
        // trigger.
        Scenes.RhinoRun();
        Scenes.RhinoRun();
        Assert.True(stone.ps.isPlaying && stone.audio.isPlaying);
        Assert.False(stone.mr.enabled || stone.cls[0].enabled);
        Assert.Equal(1, hitter.breaks);
        Assert.Equal(1, GameManager._GM.tempStats[SessionStats.BROKE_STONES]);
        Assert.Equal(new[] { "Break" }, GameManager._GM.rhino.triggers);

        // Disabling and re-enabling the stone restores its renderer and collider. A third run then
        // counts a second break.
        stone.gameObject.SetActive(false);
        stone.gameObject.SetActive(true);
        Assert.True(stone.mr.enabled && stone.cls[0].enabled);
        Scenes.RhinoRun();
        Assert.Equal(2, GameManager._GM.tempStats[SessionStats.BROKE_STONES]);
    }

    [Fact]
    public void BrokenStoneSometimesDropsAnElement()
    {
        Scenes.Level();
        Host.RunFrame(Scenes.frame);
        // Takes the "SHARED" element 12 from the generator and deactivates it, so becoming active
        // again shows it was dropped.
        GameObject drop = GenElements._GE.GetElement("SHARED", 12, Vector3.zero, Quaternion.identity);
        drop.SetActive(false);
        // With seed 0 the break drops nothing. With seed 14 it drops the element right of x 2 and
        // above y 0.5.
        Random.InitState(0);
        Scenes.RhinoRun();
        Assert.False(drop.activeSelf);

        Scenes.stone.gameObject.SetActive(false);
        Scenes.stone.gameObject.SetActive(true);
        Random.InitState(14);
        Scenes.RhinoRun();
        Assert.True(drop.activeSelf);
        Assert.True(drop.transform.position.x > 2 && drop.transform.position.y > 0.5f);
        // After 8 s the drop is inactive again with its renderer still enabled.
        Scenes.Run(8);
        Assert.False(drop.activeSelf);
        Assert.True(drop.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void CaveStonesGoRightOfTheParent()
    {
        Scenes.Level();
        Host.RunFrame(Scenes.frame);
        // Each of the three cave stones lands between x 26 and 32, with y equal to its index and z
        // equal to 1.
        for (int i = 0; i < 3; i++)
        {
            Vector3 pos = Scenes.caveStones.stones[i].position;
            Assert.InRange(pos.x, 26, 32);
            Assert.Equal(new Vector2(i, 1), new Vector2(pos.y, pos.z));
        }
    }
}
