/*
 * Builds a tree of UI elements from style prefabs looked up by name and then lays it out. Init
 * makes the given object the root and opens it. New opens a child that later calls go into until
 * End closes it, and Text, Button and Image add leaves under the innermost open element. Each
 * element is a copy of its style prefab, named with a running number. Draw then sizes and places
 * the root's children from the top down, so calls must run in the order Init, building calls,
 * Draw. Awake registers the handler for other scripts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Builds UI element trees from style prefabs (New / End / Text / Button / Image between Init and
/// Draw) and lays them out in Draw. Registers itself in Awake as GlobalVariables.UiHandlerScript.
/// </summary>
[Serializable]
public class UiHandler : MonoBehaviour
{
	public GameObject theCanvas;
	/// <summary>
	/// A width in points; Draw multiplies it by the platform's pixels per point. It is 320 unless
	/// SetMaxPointWidth changes it.
	/// </summary>
	float MaxPointWidth;
	/// <summary>
	/// Init never resets this, so element names keep counting across builds. Only the first element
	/// ever built ends in 0.
	/// </summary>
	int ElementCount;
	GameObject TheRoot;
	Element TheRootElement;
	/// <summary>
	/// A stack with the root at the bottom and the innermost open element last. New and End must
	/// come in pairs: an End with only the root open removes the root itself.
	/// </summary>
	List<Element> OpenElements;
	
	class Element
	{
		public GameObject TheGameObject;
		public String Style;
		public List<Element> Children = new List<Element>();
	}
	
	public UiHandler() {
		this.MaxPointWidth = 320;
	}
	
	public virtual void Awake() {
		GlobalVariables.UiHandlerScript = this;
		return;
	}
	
	public virtual void Init(GameObject TheRoot) {
		this.TheRoot = TheRoot;
		this.TheRootElement = new Element();
		this.TheRootElement.TheGameObject = TheRoot;
		this.OpenElements = new List<Element>();
		this.OpenElements.Add(this.TheRootElement);
		return;
	}
	
	public virtual void SetMaxPointWidth(float MaxPointWidth) {
		this.MaxPointWidth = MaxPointWidth;
		return;
	}
	
	public virtual void New(String Style) {
		this.OpenElements.Add(this.AddElement(Style));
		return;
	}
	
	public virtual void End() {
		// Pops the innermost element. Later elements go into its parent.
		this.OpenElements.RemoveAt(this.OpenElements.Count - 1);
		return;
	}
	
	public virtual void Text(String Style, String TheText) {
		// The style prefab must hold a Text on itself or a child. The text goes to the first one
		// found.
		this.AddElement(Style).TheGameObject.GetComponentInChildren<Text>().text = TheText;
		return;
	}
	
	public virtual void Button(String Style, String TheText, GameObject TheGameObject) {
		var TheButtonGameObject = this.AddElement(Style).TheGameObject;
		TheButtonGameObject.GetComponentInChildren<Text>().text = TheText;
		// The click handler is added while building. Its popup is the whole built tree, so a click
		// both instantiates TheGameObject and destroys the root.
		var TheButton = TheButtonGameObject.AddComponent<UiButtonInstantiateOnClick>();
		TheButton.TheGameObject = TheGameObject;
		TheButton.TheUiRootGameObject = this.TheRoot;
		return;
	}
	
	public virtual void Image(String Style, String ImageName) {
		// The image prefab is placed inside the new element with its local values kept.
		Instantiate(this.GetPrefab(ImageName), this.AddElement(Style).TheGameObject.transform, false);
		return;
	}
	
	public virtual void Draw() {
		{ var TheOuterElements = this.TheRootElement.Children;
		for (var i = 0; i < TheOuterElements.Count; i++) {
			// For example, 320 points at 2 pixels per point lays each outer element out 640 pixels
			// wide.
			this.Layout(TheOuterElements[i], this.MaxPointWidth * GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint);
		} }
		return;
	}
	
	// The first GameObject of the scene's prefab entry of that name.
	GameObject GetPrefab(String TheName) {
		var ThePrefabs = opC_PrefabGlobalVariables.opC_PrefabHandlerScript.Prefabs;
		for (var i = 0; i < ThePrefabs.Length; i++) {
			if (ThePrefabs[i].TheName == TheName) {
				// The first entry with a matching name wins, and only its first GameObject is
				// used. Null means no entry matched.
				return ThePrefabs[i].GameObjects[0];
			}
		}
		return null;
	}
	
	// The style's prefab under the innermost open element, named with the running number.
	Element AddElement(String Style) {
		var TheParent = this.OpenElements[this.OpenElements.Count - 1];
		var TheElement = new Element();
		TheElement.Style = Style;
		TheElement.TheGameObject = Instantiate(this.GetPrefab(Style), TheParent.TheGameObject.transform, false);
		// For example, the first instance of InvisibleContainerTop is named
		// "InvisibleContainerTop(Clone)0". Scripts can find it by that name.
		TheElement.TheGameObject.name = TheElement.TheGameObject.name + this.ElementCount;
		this.ElementCount++;
		TheParent.Children.Add(TheElement);
		return TheElement;
	}
	
	// Gives the element its width, places its children inside its paddings and returns its height.
	float Layout(Element TheElement, float TheWidth) {
		var TheRectTransform = TheElement.TheGameObject.GetComponent<RectTransform>();
		var ThePaddings = new TLBR();
		// Without UiSpacings the element uses a fresh TLBR, and its children use a fresh TLBR for
		// their margins.
		var TheSpacings = TheElement.TheGameObject.GetComponent<UiSpacings>();
		if (TheSpacings) {
			ThePaddings = TheSpacings.ThePaddings;
		}
		// A leaf keeps the height set on its prefab. Only elements with children get a computed
		// height.
		var TheHeight = TheRectTransform.sizeDelta.y;
		var TheChildren = TheElement.Children;
		if (TheChildren.Count > 0) {
			var InnerWidth = TheWidth - ThePaddings.Left - ThePaddings.Right;
			// A style name containing "Row" or "Inline" splits the inner width equally and puts
			// the children side by side. Any other style stacks them at full width. For example,
			// width 640, no paddings and 4 children in a Row gives 160-pixel slots, and the height
			// is that of the tallest slot.
			var SideBySide = TheElement.Style.Contains("Row") || TheElement.Style.Contains("Inline");
			var SlotWidth = SideBySide ? InnerWidth / TheChildren.Count : InnerWidth;
			var ChildrenHeight = 0f;
			for (var i = 0; i < TheChildren.Count; i++) {
				var TheChild = TheChildren[i];
				var ChildRectTransform = TheChild.TheGameObject.GetComponent<RectTransform>();
				var TheMargins = new TLBR();
				var ChildSpacings = TheChild.TheGameObject.GetComponent<UiSpacings>();
				if (ChildSpacings) {
					TheMargins = ChildSpacings.TheMargins;
				}
				var SlotX = ThePaddings.Left + (SideBySide ? SlotWidth * i : 0);
				var SlotY = ThePaddings.Top + (SideBySide ? 0 : ChildrenHeight);
				// Anchors and pivot at the parent's top-left. The positive offsets from the top
				// are negated, because y grows upward.
				ChildRectTransform.anchorMin = new Vector2(0, 1);
				ChildRectTransform.anchorMax = new Vector2(0, 1);
				ChildRectTransform.pivot = new Vector2(0, 1);
				ChildRectTransform.anchoredPosition = new Vector2(SlotX + TheMargins.Left, -(SlotY + TheMargins.Top));
				// The child is laid out first, at its slot width minus its side margins, because
				// its height is needed to place the next stacked child.
				var SlotHeight = TheMargins.Top + this.Layout(TheChild, SlotWidth - TheMargins.Left - TheMargins.Right) + TheMargins.Bottom;
				ChildrenHeight = SideBySide ? Mathf.Max(ChildrenHeight, SlotHeight) : ChildrenHeight + SlotHeight;
			}
			TheHeight = ThePaddings.Top + ChildrenHeight + ThePaddings.Bottom;
		}
		// The width is always replaced by the given width. The height is the leaf's own height or
		// the computed one.
		TheRectTransform.sizeDelta = new Vector2(TheWidth, TheHeight);
		return TheHeight;
	}
}
