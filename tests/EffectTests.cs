/*
 * Runs the move, rotation, scale and shake effects side by side for half a second and checks that
 * each ends on its target. It then drags the moved tool and expects it to return to where its move
 * ended, not to where it was built.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
	[Fact]
	public void TweenEffectsReachTheirTargetsAndAMovedToolRestsWhereItEnded()
	{
		GameObject mover = Box("mover", 0, 0);
		mover.AddComponent<Drag>();
		MoveEffect move = mover.AddComponent<MoveEffect>();
		move.startOffsetPos = new Vector3(-1, 0, 0);
		move.endOffsetPos = new Vector3(2, 1, 0);
		move.time = 0.5f;
		RotationEffect turn = Make("turner", 3, 3).AddComponent<RotationEffect>();
		turn.targetRotation = new Vector3(0, 0, 90);
		turn.time = 0.5f;
		ScaleEffect grow = Make("grower", -3, 3).AddComponent<ScaleEffect>();
		grow.targetScale = new Vector3(2, 2, 1);
		grow.time = 0.5f;
		ShakeEffect shake = Make("shaker", 3, -3).AddComponent<ShakeEffect>();
		shake.amount = new Vector3(1, 1, 0);
		shake.time = 0.5f;

		Frames(1);
		// The mover was built at the origin, so after one frame it stands at origin +
		// startOffsetPos = (-1, 0, 0).
		Assert.Equal(new Vector3(-1, 0, 0), mover.transform.position);
		Frames(10);
		// Mid-shake the shaker is off its base; once the shake runs out it is back at (3, -3, 0).
		Assert.NotEqual(new Vector3(3, -3, 0), shake.transform.position);
		Seconds(0.5f);
		Assert.Equal(new Vector3(2, 1, 0), mover.transform.position);
		Assert.Equal(90, turn.transform.eulerAngles.z, 3);
		Assert.Equal(new Vector3(2, 2, 1), grow.transform.localScale);
		Assert.Equal(new Vector3(3, -3, 0), shake.transform.position);

		Point(2, 1);
		Frames(1);
		Point(-3, -3);
		Frames(1);
		Point(-3, -3, false);
		Frames(1);
		// Released at (-3, -3), the mover goes back to (2, 1, 0), the end of its move.
		Assert.Equal(new Vector3(2, 1, 0), mover.transform.position);
	}
}
