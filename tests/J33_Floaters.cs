/*
 * Checks Balloon rise and wobble and RandomGravity acceleration, setting MinVelocity equal to
 * MaxVelocity so that the random velocity picks are fixed.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class J33_Floaters : EngineTest
{
	[Fact]
	public void BalloonRisesPerSecondWithWobbleAndRandomGravityAcceleratesPerStep()
	{
		CLASS_BalloonSineMotion sine = new CLASS_BalloonSineMotion { Speed = 2, Distance = new Vector3(1, 0, 0) };
		Balloon balloon = Add<Balloon>(new GameObject("Balloon"), b => { b.MinVelocity = b.MaxVelocity = new Vector3(0, 3, 0); b.SinMovement = new[] { sine }; });
		RandomGravity gravity = Add<RandomGravity>(new GameObject("Gravity"), g => { g.MinVelocity = g.MaxVelocity = new Vector3(0, 1, 0); g.TheForce = new Vector3(0, 0.5f, 0); g.SinMovement = new CLASS_RandomGravitySineMotion[0]; });
		// Together with the move made at init, 49 frames give 50 moves in all.
		Host.Frame(49);
		// Init moves each once, then one move per frame: 50 moves.
		Assert.Equal(new Vector3(0, 3, 0), balloon.TheCenterPosition);
		Vector3 wobble = balloon.transform.position - balloon.TheCenterPosition;
		// With Distance.x set to 1, the x offset is sin(time × Speed + OffsetTime).
		Assert.Equal(Mathf.Sin(Time.time * 2 + sine.OffsetTime), wobble.x, 4);
		Assert.Equal(0f, wobble.y, 4);
		// OffsetTime is picked at random, so only its range from 0 to 1000 is checked.
		Assert.InRange(sine.OffsetTime, 0, 1000);
		// Velocity 1 + 0.5 per step, added to the centre each step: 1.5 + 2 + … + 26 = 687.5.
		Assert.Equal(687.5f, gravity.transform.position.y, 1);
		NoErrors();
	}
}
