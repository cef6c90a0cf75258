/*
 * Toggle handlers for EasyTouch picking options: whether objects are always picked, whether
 * picking repeats on each event, and which layers UI can pick. Each layer method reads the current
 * mask, sets or clears bits, then writes it back, so the other layers keep their state.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class MultiLayerUI : MonoBehaviour {

    #region Auto select
    public void SetAutoSelect(bool value)
    {
        EasyTouch.SetAlwaysPicking(value);
    }
    #endregion

    #region Auto select (secondary)
    public void SetAutoSelectSecondary (bool b)
	{
		EasyTouch.SetRepickOnEachEvent(b);
	}
	#endregion

	#region Change  layer
	#region Add or remove layer 10
	public void SetLayer10(bool value){
		int mask;
		mask = EasyTouch.GetLayerPickableByUI();
		if (value){
			// Layer 10 is bit 1 << 10, which is 1024.
			mask = mask | (1 <<10);
		}else{
			// By De Morgan the two NOT steps equal mask & ~(1 << 10). For example, mask 1536
			// (layers 9 and 10) becomes 512.
			mask = (~mask);
			mask = ~(mask | (1 <<10));
		}	
		EasyTouch.SetLayerPickableByUI (mask);
	}
	#endregion

	#region Add / remove other layer
	public void SetLayer9(bool value){
		int mask;
		mask = EasyTouch.GetLayerPickableByUI();
		if (value){
			mask = mask | (1 <<9);
		}else{
			mask = (~mask);
			mask = ~(mask | (1 <<9));
		}	
		EasyTouch.SetLayerPickableByUI (mask);
	}

	public void Layer1(bool value){
		int mask;
		mask = EasyTouch.GetLayerPickableByUI();
		if (value){
			mask = mask | (1 <<8);
		}else{
			mask = (~mask);
			mask = ~(mask | (1 <<8));
		}
		EasyTouch.SetLayerPickableByUI (mask);
	}

	public void SetAutoSelectTertiary(bool value)
	{
		EasyTouch.SetAlwaysPicking(value);
	}

	public void SetAutoSelectQuaternary(bool b)
	{
		EasyTouch.SetRepickOnEachEvent(b);
	}
	#endregion

	#region Layer bits A
	public void SetLayerBitsA(bool value){
		int mask;
		mask = EasyTouch.GetLayerPickableByUI();
		if (value){
			// This works as in SetLayer10 but with whole constants. true ORs in every set bit of
			// this constant, and false keeps only the mask bits that are clear in the constant
			// below.
			mask = mask | -1220;
		}else{
			mask = (~mask);
			mask = ~(mask | -471);
		}	
		EasyTouch.SetLayerPickableByUI (mask);
	}
	#endregion

	#region Layer bits B
	public void SetLayerBitsB(bool value){
		int mask;
		mask = EasyTouch.GetLayerPickableByUI();
		if (value){
			mask = mask | -877;
		}else{
			mask = (~mask);
			mask = ~(mask | -966);
		}	
		EasyTouch.SetLayerPickableByUI (mask);
	}
	#endregion

	#region Layer bits C
	public void SetLayerBitsC(bool value){
		int mask;
		mask = EasyTouch.GetLayerPickableByUI();
		if (value){
			mask = mask | 415;
		}else{
			mask = (~mask);
			mask = ~(mask | -954);
		}	
		EasyTouch.SetLayerPickableByUI (mask);
	}
	#endregion
	#endregion

}
