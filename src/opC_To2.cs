/// <summary>
/// FidgetSpinner and JustDragAndDropWithGlide import this namespace. The opC_To2 classes stay in
/// the global namespace, as TouchRotate and ppP_PuzzlePiece use them without the import.
/// </summary>
namespace opC_To2
{
}
