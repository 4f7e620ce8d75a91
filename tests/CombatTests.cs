/*
 * Tests combat: the enemy AI's chase, attack and patrol, ray damage with teams and penetration,
 * the boss's death and the shooting enemy. Every scene is built from box-bodied characters on the
 * z axis and waypoints on the x axis. Time is advanced in seconds, so each position check follows
 * from distance and walking speed.
 */
using UnityEngine;
using Xunit;

public class CombatTests : SceneTest
{
    /// <summary>
    /// Builds a team-2 enemy at the origin that walks at 2 units a second, notices players within
    /// 10 units and deals 10 damage. Its one waypoint is 6 units away along negative x.
    /// </summary>
    static AIController Enemy()
    {
        Make("Waypoint", null, "Waypoints").transform.position = new Vector3(-6, 0, 0);
        HumanCharacter enemy = Body<HumanCharacter>("Enemy", 0);
        enemy.Team = 2;
        enemy.DamageLength = 3;
        enemy.gameObject.AddComponent<NavMeshAgent>();
        enemy.gameObject.AddComponent<Animator>();
        AIController ai = enemy.gameObject.AddComponent<AIController>();
        ai.WalkSpeed = 2;
        ai.TriggerDistance = 10;
        ai.Damage = 10;
        ai.Head = Make("Head", enemy.gameObject);
        ai.Head.transform.localPosition = new Vector3(0, 1.5f, 0);
        return ai;
    }

    /// <summary>
    /// Returns the distance from a component's object to the object found by the name b.
    /// </summary>
    static float Between(Component a, string b) => (a.transform.position - GameObject.Find(b).transform.position).magnitude;

    [Fact]
    public void EnemyAIChasesAPlayerInRangeStopsAndHurtsItEveryTwoSeconds()
    {
        AIController ai = Enemy();
        // The player is 6 away, inside the trigger distance of 10. Walking at 2, the enemy closes
        // to just under 2 units within 3 seconds, then takes 10 HP every 2 seconds.
        CharacterSystem player = Body<CharacterSystem>("Player", 6, "Player");
        Seconds(3);
        Assert.InRange(Between(ai, "Player"), 1.9f, 2);
        Assert.Equal(100, player.HP);
        Seconds(2);
        Assert.Equal(90, player.HP);
        Seconds(2);
        Assert.InRange(Between(ai, "Player"), 1.9f, 2);
        Assert.Equal(80, player.HP);
    }

    [Fact]
    public void EnemyAIPatrolsToAWaypointAndLeavesAPlayerBeyondTriggerDistance()
    {
        AIController ai = Enemy();
        Seconds(4);
        // The waypoint is 6 units away, which takes 3 seconds at speed 2, so 4 seconds is enough
        // to reach it.
        Assert.True(Between(ai, "Waypoint") <= 2);
        // At 30 units the player is beyond the trigger distance of 10, so it is neither chased nor
        // hurt.
        CharacterSystem player = Body<CharacterSystem>("Player", 30, "Player");
        Seconds(4);
        Assert.True(Between(ai, "Waypoint") <= 2);
        Assert.Equal(100, player.HP);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void EnemyAIWaitsAtAWaypointThenWalksStraightOnToTheNext(bool playerBeyondTriggerDistance)
    {
        AIController ai = Enemy();
        Make("Next", null, "Waypoints").transform.position = new Vector3(6, 0, 0);
        if (playerBeyondTriggerDistance) Body<CharacterSystem>("Player", 30, "Player");
        Seconds(3);
        float stood = ai.transform.position.x;
        // Waits up to 5000 frames for the enemy to leave the spot where it stood, so the check
        // does not depend on how long it waits. One second at speed 2 should then cover about 2
        // units.
        for (int i = 0; i < 5000 && ai.transform.position.x == stood; i++) Engine.Frames();
        Seconds(1);
        Assert.InRange(Mathf.Abs(ai.transform.position.x - stood), 1.9f, 2.1f);
    }

    [Fact]
    public void DoDamageHurtsOnlyOtherTeamsInRangeAndPenetratesAsFarAsAsked()
    {
        HumanCharacter shooter = Body<HumanCharacter>("Shooter", 0);
        CharacterSystem first = Body<CharacterSystem>("First", 2), second = Body<CharacterSystem>("Second", 4);
        first.Team = second.Team = 2;
        Vector3 origin = new Vector3(0, 1, 0);
        Vector3[] ahead = { new Vector3(0, 0, 1) };

        // These two calls differ from the hitting call below in one argument each. A range of 1
        // falls short of the First box, whose front face is at z 1.5, and a last argument of 2,
        // the targets' own team, hurts no one.
        shooter.DoDamage(origin, ahead, 10, 1, 0, "", 1);
        shooter.DoDamage(origin, ahead, 10, 10, 0, "", 2);
        Assert.Equal(100, first.HP);
        shooter.DoDamage(origin, ahead, 10, 10, 0, "", 1);
        Assert.Equal((90, 100), (first.HP, second.HP));
        // A penetration of 1 lets the ray carry on through First and hit Second as well.
        shooter.DoDamage(origin, ahead, 10, 10, 1, "", 1);
        Assert.Equal((80, 90), (first.HP, second.HP));
    }

    [Fact]
    public void BossDeathOpensTheWinPanel()
    {
        GameObject canvas = Make("Canvas");
        Make("Hud", canvas);
        GameObject winPanel = Make("WinPanel", canvas, active: false);
        CharacterSystem boss = Body<CharacterSystem>("Boss", 3);
        boss.gameObject.AddComponent<BossDie>();
        Engine.Frames();
        // 60 damage out of the 100 HP leaves the boss alive. The next 40 destroys it and opens the
        // win panel.
        boss.ApplyDamage(60);
        Assert.False(winPanel.activeSelf);
        boss.ApplyDamage(40);
        Assert.True(boss == null && winPanel.activeSelf);
    }

    [Fact]
    public void ShootingEnemyWalksToItsDestinationFacesTheTargetShootsAndMovesOnAfterSevenSeconds()
    {
        // The player stands straight ahead of the spot on the z axis, so an enemy facing it at the
        // spot has forward.z equal to 1.
        Make("Player", null, "Player").transform.position = new Vector3(7, 0, 10);
        GameObject spot = Make("Spot");
        spot.transform.position = new Vector3(7, 0, 0);
        GameObject enemy = Make("Enemy");
        enemy.AddComponent<NavMeshAgent>();
        Animator anim = enemy.AddComponent<Animator>();
        enemy.AddComponent<EnemyController>().agentDesitnationTarget = new[] { spot };

        Seconds(1);
        Assert.False(anim.GetBool("Shoot"));
        Seconds(2);
        Assert.True(anim.GetBool("Shoot"));
        Assert.Equal((7, 1), (enemy.transform.position.x, System.MathF.Round(enemy.transform.forward.z, 3)));
        // Moving the destination to the origin does not move the enemy at 6.5 seconds. It has
        // started walking by 7.5 seconds.
        spot.transform.position = new Vector3(0, 0, 0);
        Seconds(3.5f);
        Assert.Equal(7, enemy.transform.position.x);
        Seconds(1);
        Assert.InRange(enemy.transform.position.x, 4, 6.5f);
    }
}
