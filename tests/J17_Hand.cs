/*
 * Checks Hand: it must put one clone of its prefab under each of its five parents at local origin.
 * Over 100 frames it must swing its own z rotation to reach both -MaxAngle and +MaxAngle.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class J17_Hand : EngineTest
{
	[Fact]
	public void FiveClonesUnderFiveParentsAndHandSwingsBetweenMinusAndPlusMaxAngle()
	{
		GameObject[] p = Enumerable.Range(0, 5).Select(i => new GameObject("Parent" + i)).ToArray();
		p[2].transform.position = new Vector3(4, 0, 0);
		GameObject finger = Host.Prefab("Finger");
		// The prefab's local (1, 1, 1) and p[2] at x = 4 show each clone ends at local zero
		// regardless.
		finger.transform.localPosition = new Vector3(1, 1, 1);
		Hand hand = Add<Hand>(new GameObject("Hand"), h => {
			h.GameObjectToInstantiate = finger; h.Speed = 1; h.MaxAngle = 20;
			h.DaddyParent = p[0]; h.MommyParent = p[1]; h.BrotherParent = p[2]; h.SisterParent = p[3]; h.BabyParent = p[4]; });
		float min = 0, max = 0;
		for (int i = 0; i < 100; i++)
		{
			Host.Frame();
			// Folds the angle so that 340 reads as -20.
			float z = (hand.transform.localEulerAngles.z + 540) % 360 - 180;
			min = Mathf.Min(min, z); max = Mathf.Max(max, z);
		}
		foreach (GameObject g in p)
		{
			Assert.Equal(1, g.transform.childCount);
			Assert.Equal("Finger(Clone)", g.transform.GetChild(0).name);
			Assert.Equal(Vector3.zero, g.transform.GetChild(0).localPosition);
		}
		Assert.Equal(-20f, min, 3);
		Assert.Equal(20f, max, 3);
		NoErrors();
	}
}
