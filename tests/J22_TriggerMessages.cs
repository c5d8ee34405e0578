using StandIn;
using UnityEngine;
using Xunit;

public class J22_TriggerMessages : EngineTest
{
	public class Rx : MonoBehaviour
	{
		public string Got = "";
		void TriggerIdFromSendMessage(string id) { Got += id; }
	}

	Rx named, kid, parent, self;
	GameObject sender;

	// Sender, child of Parent, broadcasts "B" and sends "S" to the targets its adders register.
	void Build(bool onAwake)
	{
		GameObject n = new GameObject("Named"), k = new GameObject("Kid"), p = new GameObject("Parent");
		k.transform.SetParent(n.transform);
		named = Add<Rx>(n); kid = Add<Rx>(k); parent = Add<Rx>(p);
		sender = new GameObject("Sender");
		sender.transform.SetParent(p.transform);
		sender.SetActive(false);
		self = Add<Rx>(sender);
		Add<opC_H_BroadCastTriggerId>(sender, b => { b.TriggerId = "B"; b.BroadcastToGameObjects = new GameObject[0]; b.DestroyOnBroadcast = !onAwake; });
		Add<opC_H_SendMessageTriggerId>(sender, s => { s.TriggerId = "S"; s.SendMessageToGameObjects = new GameObject[0]; });
		// The adders come after the senders, whose Start runs first.
		if (onAwake)
		{
			Add<opC_H_AddNamedToSendAndBroadcast_2>(sender, a => a.TheGameObjectName = new[] { "Named", "Nobody" });
			Add<opC_H_AddParentToSendAndBroadcast_2>(sender);
			Add<opC_H_AddThisToSendAndBroadcast_2>(sender);
		}
		else
		{
			Add<opC_H_AddNamedToSendAndBroadcastOnStart>(sender, a => a.TheGameObjectName = "Named");
			Add<opC_H_AddParentToSendAndBroadcastOnStart>(sender);
			Add<opC_H_AddThisToSendAndBroadcastOnStart>(sender);
		}
		sender.SetActive(true);
		Host.Frame();
	}

	void AssertDelivered()
	{
		Assert.Equal("BS", named.Got);
		Assert.Equal("B", kid.Got); // broadcast reaches children, SendMessage does not
		Assert.Equal("BS", parent.Got);
		Assert.Equal("BBS", self.Got); // once through Parent's broadcast, once as its own target
	}

	[Fact]
	public void AwakeAddersRegisterTargetsThatGetIdsOnStart()
	{
		Build(true);
		AssertDelivered();
		Assert.True(sender);
		NoErrors();
	}

	[Fact]
	public void StartAddersAlsoRegisterInTimeAndSenderCanDestroyItself()
	{
		Build(false);
		AssertDelivered();
		Assert.True(sender == null);
		NoErrors();
	}
}
