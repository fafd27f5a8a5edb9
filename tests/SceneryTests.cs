/*
 * Checks the background props in the desert map: the light colour, a spinning body that can pause
 * and resume, a leader and follower that run and then stop, a flashing police signal, and an arrow
 * that follows the gyroscope.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests
{
    [Fact]
    public void SceneryMovesSpinsFlashesAndFollowsTheGyro()
    {
        Play.Map("desert");
        Play.Do("frames 1");
        Assert.Equal(new Color(1f, 0.95f, 0.8f).ToString(), Play.One<Light>().color.ToString());
        Assert.Equal(Play.One<Light>().color.ToString(), LightReset.kolorS.ToString());

        RandomSpin spin = Play.One<RandomSpin>();
        Vector3 velocity = spin.rigidbody.angularVelocity;
        Assert.NotEqual(Vector3.zero.ToString(), velocity.ToString());
        spin.Pause();
        Assert.Equal(Vector3.zero.ToString(), spin.rigidbody.angularVelocity.ToString());
        spin.Resume();
        Assert.Equal(velocity.ToString(), spin.rigidbody.angularVelocity.ToString());

        // The leader starts near x -40 and moves toward 0. After 600 more frames, neither the
        // leader nor its follower is moving forward.
        RunningYelop leader = Play.All<RunningYelop>().Single(r => r.master);
        RunningYelop follower = leader.Slaves[0];
        float x = leader.transform.position.x;
        Assert.InRange(x, -40f, -39f);
        Play.Do("frames 30");
        Assert.InRange(leader.transform.position.x, x + 1, 0);
        Play.Do("frames 600");
        Assert.False(leader.forward || follower.forward);

        policeCarSignal signal = Play.Spawn<policeCarSignal>("EnemySwat", 0, 200);
        Quaternion before = signal.transform.rotation;
        Play.Do("frames 16");
        Assert.NotEqual(before.eulerAngles.ToString(), signal.transform.rotation.eulerAngles.ToString());

        // The arrow ignores the tilt command and stays at zero. It only turns with the gyroscope
        // attitude, here to 40 degrees about y.
        gyroTest arrow = Play.One<gyroTest>();
        Play.Do("tilt 1");
        Play.Do("frames 1");
        Assert.Equal(Quaternion.Euler(0, 0, 0).eulerAngles.ToString(), arrow.transform.rotation.eulerAngles.ToString());
        Input.gyro.attitude = Quaternion.Euler(0, 40, 0);
        Play.Do("frames 1");
        Assert.Equal(40f, arrow.transform.rotation.eulerAngles.y, 1);
    }
}
