/*
 * Plays a battle up to the moment a skill has been used, then puts each effect component on a
 * fresh object and follows it through simulated time with Play.More waits, checking where it
 * moves, what it tints, spawns or destroys. AfterSkill must come first in every test, and User and
 * Target resolve the acting monster and its target from the indices it asserts. Effect<T> names
 * every created object "effect", the name later lookups use. Positions are compared within a
 * tolerance or to a few digits, because frame timing shifts them slightly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The effect components belong to art prefabs that the project lacks (they load as blank
/// placeholders), so each is put on an object here, in a running battle, after グラス's ヒール
/// on トレント has set the acting monster and its target on skill_system.
/// </summary>
public class EffectTests
{
    static Transform User => BattleTests.Mon("my_monster0").transform;
    static Transform Target => BattleTests.Mon("my_monster1").transform;

    /// <summary>
    /// The menu keys, with waits between them so each step can settle, carry the own turn through
    /// to using the skill. The asserts on Mown 0 and Mtarget 1 fail early if the battle went
    /// another way, since every position check below assumes my_monster0 acts and my_monster1 is
    /// targeted.
    /// </summary>
    static void AfterSkill()
    {
        BattleTests.AtOwnTurn(new[] { "グラス", "トレント" }, new[] { "ゾンビ" });
        Play.More("key DownArrow", "key Return", "wait 0.4", "key Return", "wait 0.4", "key RightArrow", "key Return", "wait 0.1");
        Assert.Equal(0, BattleTests.Skills.Mown);
        Assert.Equal(1, BattleTests.Skills.Mtarget);
    }

    /// <summary>
    /// T is added when the object is constructed, so its behaviour only starts running once a
    /// following Play.More advances frames; fields set before that wait are in place when it
    /// starts.
    /// </summary>
    static T Effect<T>() where T : Component => new GameObject("effect", typeof(T)).GetComponent<T>();

    [Fact]
    public void FromOwnFliesFromUserToTarget()
    {
        AfterSkill();
        fromown shot = Effect<fromown>();
        shot.point_from_own = new Vector3(0, 1, 0);
        shot.time = 1;
        Play.More("wait 0.02");
        // The expected start scales the point_from_own offset (0,1,0) by the user's localScale.x,
        // so with a scale of 2 the shot begins 2 units above the user.
        Vector3 start = User.position + new Vector3(0, User.localScale.x, 0);
        Assert.True(Mathf.Abs(shot.transform.position.x - start.x) < 0.2f && Mathf.Abs(shot.transform.position.y - start.y) < 0.2f);
        // 1.1 seconds exceeds the configured time of 1, so by then the flight must have reached
        // the target and raised finish.
        Play.More("wait 1.1");
        Assert.True(shot.finish);
        Assert.True(Mathf.Abs(shot.transform.position.x - Target.position.x) < 0.2f && Mathf.Abs(shot.transform.position.y - Target.position.y) < 0.2f);
    }

    [Fact]
    public void DarkingTintsTheUserForTwoSeconds()
    {
        AfterSkill();
        Effect<darking>();
        Play.More("wait 0.1");
        SpriteRenderer sprite = User.GetComponentInChildren<SpriteRenderer>();
        Assert.Equal(new Color(255, 0, 255), sprite.color);
        Play.More("wait 2.1");
        Assert.Equal(new Color(255, 255, 255), sprite.color);
        // After the two seconds the test sets another colour itself; it must survive a further
        // frame, which shows darking has stopped writing the sprite colour.
        sprite.color = new Color(1, 0, 0);
        Play.More("wait 0.1");
        Assert.Equal(new Color(1, 0, 0), sprite.color);
    }

    [Fact]
    public void ToAboveRisesByTotalOverTime()
    {
        AfterSkill();
        to_above rise = Effect<to_above>();
        rise.transform.position = Target.position;
        Play.More("wait 1.5");
        Assert.Equal(Target.position.y + 1, rise.transform.position.y, 1);
    }

    [Fact]
    public void TimeDestroyRemovesItsObjectWhenTimeRunsOut()
    {
        AfterSkill();
        // With waiting at 0.5 the object must still exist at 0.3 seconds and be gone by 0.7.
        Effect<time_destroy>().waiting = 0.5f;
        Play.More("wait 0.3");
        Assert.NotNull(GameObject.Find("effect"));
        Play.More("wait 0.4");
        Assert.Null(GameObject.Find("effect"));
    }

    [Fact]
    public void RailGunIsSummonedAndLiftsTheUser()
    {
        AfterSkill();
        // Unity names instantiated copies with a "(Clone)" suffix, so the lookup below finds the
        // instance summon_main created, not the source object.
        GameObject rail = Engine.Prefab(new GameObject("rail_gun"));
        rail.transform.position = Target.position;
        Effect<summon_main>().rail = rail;
        setown_and_follow follow = Effect<setown_and_follow>();
        float y = User.position.y;
        Play.More("wait 0.02");
        Assert.Same(GameObject.Find("rail_gun(Clone)"), follow.targetting);
        // After one frame the follower already sits 5 above the user's starting y; a second later
        // the user itself has reached that height.
        Assert.Equal(y + 5, follow.transform.position.y, 1);
        Play.More("wait 1");
        Assert.Equal(y + 5, User.position.y, 0);
    }

    [Fact]
    public void ShowerDropsGoldAboveEachFrame()
    {
        AfterSkill();
        shower rain = Effect<shower>();
        rain.gold = Engine.Prefab(new GameObject("gold"));
        rain.transform.position = Target.position;
        Play.More("wait 0.1");
        var golds = Engine.SceneObjects().Where(g => g.name == "gold(Clone)").ToList();
        Assert.Equal(5, golds.Count);
        // All five drops must appear within 0.1 seconds, within 4.2 of the target horizontally and
        // exactly 6 above it.
        Assert.All(golds, g => Assert.InRange(g.transform.position.x - Target.position.x, -4.2f, 4.2f));
        Assert.All(golds, g => Assert.Equal(Target.position.y + 6, g.transform.position.y, 3));
    }

    [Fact]
    public void DecalDestroyerWaitsItsLifeTime()
    {
        AfterSkill();
        // lifeTime 1 is bracketed: present at 0.9 seconds, gone at 1.1.
        Effect<DecalDestroyer>().lifeTime = 1;
        Play.More("wait 0.9");
        Assert.NotNull(GameObject.Find("effect"));
        Play.More("wait 0.2");
        Assert.Null(GameObject.Find("effect"));
    }

    [Fact]
    public void ParticleCollisionPutsOutTheFiresItHits()
    {
        AfterSkill();
        GameObject spray = new GameObject("spray", typeof(ParticleSystem), typeof(ParticleCollision));
        GameObject fire = new GameObject("fire", typeof(ExtinguishableFire));
        new GameObject("flames", typeof(ParticleSystem)).transform.SetParent(fire.transform);
        GameObject other = new GameObject("other", typeof(ExtinguishableFire), typeof(ParticleSystem));
        Play.More("wait 0.02");
        // The short wait lets the components start before the collision. Only fire is passed;
        // other also carries ExtinguishableFire but must keep playing, so the effect reaches just
        // the object that was hit.
        spray.GetComponent<ParticleSystem>().Collide(fire);
        Assert.False(fire.GetComponentInChildren<ParticleSystem>().isPlaying);
        Assert.True(other.GetComponent<ParticleSystem>().isPlaying);
    }
}
