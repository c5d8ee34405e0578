/// <summary>
/// How opC_OrC_FillScreen and opC_OrC_FillScreenUiBorders scale an object to the screen.
/// </summary>
public enum opC_OrC_FillScreenStyle { FillSmallest, FillLargest, FillRadial }
