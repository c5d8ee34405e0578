/*
 * Checks that PlayAnimation and PlayAnimator switch motion on the trigger ids "StartAnimationOne"
 * to "StartAnimationFour". The chosen motion's speed must drive MovingSceneryHandler.
 * UiInteractiveAnimalsControlsBottom must build a bottom bar of four columns, each holding an
 * image button with a motion button inside. Unknown ids must change neither motion nor speed.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class J16_Motions : EngineTest
{
	MovingSceneryHandler scenery;
	Animation anim;
	Animator animator;
	GameObject animal, rigged;

	void Build()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		scenery = Add<MovingSceneryHandler>(new GameObject("Scenery"));
		animal = new GameObject("Animal");
		anim = animal.AddComponent<Animation>();
		AnimationClip[] c = new[] { "Run", "Stand", "Attack", "Eat" }.Select(n => new AnimationClip { name = n }).ToArray();
		foreach (AnimationClip k in c) anim.AddClip(k, k.name);
		// Only SpeedOne and SpeedFour are set for the clip player; the animator gets SpeedThree =
		// 3.
		Add<PlayAnimation>(animal, p => { p.ClipOne = c[0]; p.ClipTwo = c[1]; p.ClipThree = c[2]; p.ClipFour = c[3]; p.SpeedOne = 2; p.SpeedFour = 1; });
		rigged = new GameObject("Rigged");
		animator = rigged.AddComponent<Animator>();
		Add<PlayAnimator>(rigged, p => p.SpeedThree = 3);
	}

	[Fact]
	public void MotionsCrossFadeAndMoveSceneryAndBarHoldsFourMotionButtons()
	{
		Build();
		// With no trigger yet, clip two ("Stand") plays and the animator runs "|StandA".
		Assert.Equal("Stand", anim.playing);
		Assert.Equal("|StandA", animator.playing);
		Assert.Equal(WrapMode.Loop, anim["Eat"].wrapMode);
		animal.SendMessage("TriggerIdFromSendMessage", "StartAnimationOne");
		Assert.Equal("Run", anim.playing);
		Host.Frame(10);
		// At speed 2, ten frames move the scenery to z -0.4, that is -0.04 per frame.
		Assert.Equal(-0.4f, scenery.transform.position.z, 4);
		rigged.SendMessage("TriggerIdFromSendMessage", "StartAnimationThree");
		Assert.Equal("|AttackA", animator.playing);
		Assert.Equal(3f, scenery.Speed);

		string[] names = { "InvisibleContainerBottom", "TopBottomRow", "TopBottomColumn", "ImageButtonFive", "ImageButtonSix", "ImageButtonSeven", "ImageButtonEight",
			"MotionOneImageButton", "MotionTwoImageButton", "MotionThreeImageButton", "MotionFourImageButton" };
		// Every prefab is styled 90 high, which sets the bar's height.
		Prefabs(names.Select(n => Style(n, 90, false, 10)));
		new GameObject("Ui", typeof(UiHandler));
		GameObject bar = new GameObject("Bar", typeof(UiInteractiveAnimalsControlsBottom));
		Host.Frame();
		Transform box = bar.transform.GetChild(0), row = box.GetChild(0);
		Assert.Equal("InvisibleContainerBottom(Clone)0", box.name);
		Assert.Equal(new Vector2(640, 90), ((RectTransform)box).sizeDelta);
		Assert.Equal(4, row.childCount);
		for (int i = 0; i < 4; i++)
		{
			RectTransform column = (RectTransform)row.GetChild(i);
			// Each column is 640 / 4 = 160 wide, anchored at 160 * i.
			Assert.Equal(new Vector2(160 * i, 0), column.anchoredPosition);
			Assert.Equal(160, column.sizeDelta.x);
			Transform image = column.GetChild(0);
			// The image buttons' name suffixes step by two: 3, 5, 7, 9.
			Assert.Equal(names[3 + i] + "(Clone)" + (3 + 2 * i), image.name);
			Assert.Equal(names[7 + i] + "(Clone)", image.GetChild(0).name);
		}
		NoErrors();
	}

	[Fact]
	public void UnknownIdKeepsMotionAndSpeed()
	{
		Build();
		animal.SendMessage("TriggerIdFromSendMessage", "StartAnimationFour");
		animal.SendMessage("TriggerIdFromSendMessage", "PuzzlePieceActivate");
		rigged.SendMessage("TriggerIdFromSendMessage", "StartAnimationFive");
		Assert.Equal("Eat", anim.playing);
		Assert.Equal("|StandA", animator.playing);
		// "StartAnimationFour" switches to Eat, while "PuzzlePieceActivate" and
		// "StartAnimationFive" are ignored; the animator stays on Stand and scenery speed stays 1.
		Assert.Equal(1f, scenery.Speed);
		NoErrors();
	}
}
