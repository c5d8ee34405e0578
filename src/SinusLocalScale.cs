/*
 * Pulses a RectTransform's scale around a start scale along a sine wave, updated each LateUpdate.
 */
using UnityEngine;

public class SinusLocalScale : MonoBehaviour
{
    #region Inspector variables

    public float Speed = 0.1f;
    
    public Vector2 AddScale = new Vector3(0.1f, 0.1f);
    #endregion
    
    #region Private variables

    Vector2 StartScale;

    RectTransform TheImageRectTransform;
    #endregion
    
    public virtual void SetStartScaleFromSendMessage(Vector2 NewStartScale)
    {
        StartScale = NewStartScale;
    }

    /// <summary>
    /// TheImageRectTransform is still null at the first Start, so a start scale sent earlier
    /// through SetStartScaleFromSendMessage is replaced by the current localScale.
    /// </summary>
    public virtual new void Start()
    {
        if(!TheImageRectTransform)
        {
            Debug.Log("SinusLocal");
            TheImageRectTransform = (RectTransform) GetComponent(typeof(RectTransform));
            StartScale = TheImageRectTransform.localScale;
        }
    }

    public virtual new void LateUpdate()
    {
        // The amplitude is AddScale and the angular speed is Speed, so 0.1 gives a period of about
        // 63 seconds. Writing a Vector2 here sets the z scale to 0.
        TheImageRectTransform.localScale = StartScale + AddScale * Mathf.Sin(Time.time * Speed);
    }
}
