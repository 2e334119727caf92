/*
 * Drives Program through Load, Play and Status and checks the printed state and the stage
 * controller. Each test calls Load to rebuild the scene, but walkFrames and the SceneManager
 * fields are static and carry over between tests. WalkOut plays one frame at a time until a
 * different object carries the Stage tag.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    private static GameObject Stage() => GameObject.FindWithTag("Stage");
    private static string Sign() => Program.controller.exitSprite.sprite.name;

    // 次のステージが出るまで歩く
    private static void WalkOut(float horizontal)
    {
        var stage = Stage();
        // The 1000-frame cap ends the loop even if the stage never changes. A new clone is a
        // different reference, so it counts as a change.
        for (var i = 0; i < 1000 && Stage() == stage; i++)
        {
            Program.Play(horizontal, 1);
        }
    }

    [Fact]
    public void Walking()
    {
        Program.Load();
        Program.Play(1, 20);
        // The expected values pin the player at x 4.0 after 20 frames, facing scale 6, with one
        // footstep.
        Assert.Contains("x=4.0 facing=6 camera=4.0 walk=True volume=1 steps=1 ", Program.Status());
        Program.Play(-1, 1);
        Assert.Contains("facing=-6", Program.Status());
        Program.Play(0, 1);
        // volume is 0 but steps stays 1, because Status only counts footsteps played at a nonzero
        // volume.
        Assert.Contains("walk=False volume=0 steps=1 ", Program.Status());
    }

    [Fact]
    public void RightExitsLeadToTheGoalAndAClickStartsAgain()
    {
        Program.Load();
        for (var sign = 1; sign <= 8; sign++)
        {
            // The test walks left on strange stages and right on the others, expecting the sign to
            // rise to 1 through 8.
            WalkOut(Stage().GetComponent<StrangeStage>().strangeStage ? -1 : 1);
            Assert.Equal(sign.ToString(), Sign());
        }
        Assert.Equal("Clock(Clone)", Stage().name);
        WalkOut(1);
        Assert.Equal(("9", "Goal(Clone)"), (Sign(), Stage().name));
        // The test marks the goal strange, walks it out left, then expects 20 frames right to
        // reach the clear scene.
        Stage().GetComponent<StrangeStage>().strangeStage = true;
        WalkOut(-1);
        Program.Play(1, 20);
        Assert.Equal("GameGoolScnene", SceneManager.activeScene);
        Program.Play(0, 1, true);
        Assert.Equal("GameScnene", SceneManager.activeScene);
    }

    [Fact]
    public void WrongExitPutsTheSignBackToZero()
    {
        Program.Load();
        var stages = Program.controller.stages;
        // 特異点で右、普通のステージで左
        foreach (var strange in new[] { true, false })
        {
            // The pool then yields only one kind of stage. On the first pass, Hall is exited
            // correctly to the right, giving 1, and a strange stage exited right gives 0. The
            // second pass starts on a strange stage, where left is correct (1), and then a normal
            // stage exited left gives 0.
            Program.controller.stages = stages.Where(s => s.GetComponent<StrangeStage>().strangeStage == strange).ToArray();
            WalkOut(strange ? 1 : -1);
            Assert.Equal("1", Sign());
            WalkOut(strange ? 1 : -1);
            Assert.Equal("0", Sign());
        }
    }

    [Fact]
    public void CameraFollowsThePlayerAcrossTheWrap()
    {
        Program.Load();
        Program.Play(1, 400);
        var x = Program.player.transform.position.x;
        Assert.InRange(x, 0, 10);
        // Camera x must match the player's x while y 1 and z -10 stay as set in BuildGameScene.
        Assert.Equal(new Vector3(x, 1, -10), Camera.main.transform.position);
    }
}
