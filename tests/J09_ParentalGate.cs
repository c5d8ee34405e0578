/*
 * Runs both parental-gate components thirty times each through Check, which reads each gate's
 * texts, checks its two rows of answer buttons and clicks every button. Each click must spawn the
 * "Right" prefab only for the correct answer and "Wrong" for every other one. Over the sixty runs
 * both questions must turn up for each gate, and the right answer must sit in more than one place.
 * One extra frame then has to leave no "Gate" object behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J09_ParentalGate : EngineTest
{
	/// <summary>
	/// Builds a fresh root, lets the caller wire the answer prefabs into the added component, and
	/// runs one frame so the gate has built its texts and buttons before Check reads them.
	/// </summary>
	static GameObject Gate<T>(Action<T> set) where T : Component
	{
		GameObject root = new GameObject("Gate");
		Add(root, set);
		Host.Frame();
		return root;
	}

	// Was a clone of that prefab made since the last look? (Find skips the inactive ones looked at.)
	static bool Made(string name)
	{
		GameObject g = GameObject.Find(name + "(Clone)");
		if (g != null) g.SetActive(false);
		return g != null;
	}

	// The gate's texts and rows; each button clicked: only the right answer's makes Right. Returns the question and the right answer's place.
	static (string, int) Check(GameObject root, string head)
	{
		// Texts come in hierarchy order: header lines, then the question, then five answers, so
		// the question is sixth from the end; with the header "Parental Gate|Ask a parent:" there
		// are 8 texts and the question is at index 2.
		string[] t = root.GetComponentsInChildren<Text>().Select(x => x.text).ToArray();
		string q = t[t.Length - 6], r = q == "5 x 5?" ? "25" : "10";
		string[] answers = t.Skip(t.Length - 5).ToArray();
		Assert.Equal(head, string.Join("|", t.Take(t.Length - 6)));
		// Ordinal sorting makes the check independent of the shuffle; it also puts "8" after "66"
		// and "10" before "18".
		Assert.Equal(q == "5 x 5?" ? "0 13 25 66 8" : "10 18 19 52 64", string.Join(" ", answers.OrderBy(a => a, StringComparer.Ordinal)));
		UiButtonInstantiateOnClick[] buttons = root.GetComponentsInChildren<UiButtonInstantiateOnClick>();
		// The five buttons must sit under two parents in that order: a row of three, then a row of
		// two.
		Assert.Equal(new[] { 3, 2 }, buttons.Select(b => b.transform.parent).Distinct().Select(p => p.childCount));
		foreach (UiButtonInstantiateOnClick b in buttons)
		{
			// Width is 640 over the row size: 213.333 in the row of three, 320 in the row of two.
			Assert.Equal(640f / b.transform.parent.childCount, ((RectTransform)b.transform).sizeDelta.x, 3);
			bool isRight = b.GetComponent<Text>().text == r;
			b.ButtonClick();
			Assert.Equal(isRight, Made("Right"));
			Assert.Equal(!isRight, Made("Wrong"));
		}
		// The index comes from the answers in display order, so it records where the shuffle put
		// the right answer.
		return (q, Array.IndexOf(answers, r));
	}

	[Fact]
	public void BothGatesAskBothQuestionsWithShuffledAnswers()
	{
		new GameObject("Resolution", typeof(ResolutionHandler));
		new GameObject("Touch", typeof(opC_To2_Handler));
		new GameObject("Ui", typeof(UiHandler));
		var styles = new[] { ("ParentalPopup", 0), ("Row", 0), ("Column", 0), ("InlineContainer", 0), ("Header", 60), ("Paragraph", 40), ("RedStaticButton", 80) };
		Prefabs(styles.Select(s => Style(s.Item1, s.Item2, s.Item2 > 0)));
		GameObject right = Host.Prefab("Right"), wrong = Host.Prefab("Wrong");
		var seen = new[] { new List<(string, int)>(), new List<(string, int)>() };
		for (int i = 0; i < 30; i++)
		{
			seen[0].Add(Check(Gate<ParentalGate>(g => { g.RightAnswerGameObject = right; g.WrongAnswerGameObject = wrong; }), "Parental Gate|Ask a parent:"));
			seen[1].Add(Check(Gate<ppFS_Payment_ParentalGate>(g => { g.RightAnswerGameObject = right; g.WrongAnswerGameObject = wrong; }), "Parental Gate"));
		}
		foreach (var s in seen)
		{
			Assert.Equal(2, s.Select(x => x.Item1).Distinct().Count());
			Assert.True(s.Select(x => x.Item2).Distinct().Count() > 1);
		}
		Host.Frame();
		Assert.Null(GameObject.Find("Gate")); // every answered gate closed
		NoErrors();
	}
}
