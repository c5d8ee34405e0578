/*
 * Holds margin and padding values as TLBR sets, along with a Percentual flag.
 */
using UnityEngine;

[System.Serializable]
public class UiSpacings : MonoBehaviour
{
	public bool Percentual;
	public TLBR TheMargins;
	public TLBR ThePaddings;

    public UiSpacings()
    {
        
          
    }
}
