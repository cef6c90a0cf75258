/*
 * Keeps one scene-wide registry of touch controls and their axes, keyed by name, and exposes
 * static get/set wrappers over them. Controls enter through Register/RegisterControl, which stores
 * the control and then, depending on its exact runtime type, one or two of its axes;
 * UnRegister/UnRegisterControl undo this. Every static accessor first resolves the lazily created
 * `instance`, looks the name up in `controls` or `axes`, and then either reads or writes one field
 * on the found object, or logs a warning and returns a fixed fallback. The static fields `control`
 * and `axis` are shared out-targets for these lookups, so each call overwrites whatever the
 * previous call left in them. Names act as unique keys: a second control or axis whose name is
 * already stored is rejected with a warning, and the first one stays.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ETCInput : MonoBehaviour
{
	/// <summary>
	/// Backing field for `instance`. It is public, so outside code can assign it directly. Because
	/// it is a Unity object, a destroyed component held here tests as false, even though the
	/// reference is not null.
	/// </summary>
	public static ETCInput instanceCache = null;
	/// <summary>
	/// Shared out-target for every `controls.TryGetValue` call. After a miss it holds null, because
	/// TryGetValue writes the default value. After a hit it keeps pointing at that control until
	/// the next lookup replaces it.
	/// </summary>
	static ETCBase control;
	/// <summary>
	/// Shared out-target for every `axes.TryGetValue` call. Like `control`, it is overwritten by
	/// each lookup and is null after a miss.
	/// </summary>
	static ETCAxis axis;
	/// <summary>
	/// Maps ETCAxis.name to the axis. Entries are added only by RegisterAxis, which runs while a
	/// control registers, and removed only by UnRegisterAxis.
	/// </summary>
	Dictionary<string,ETCAxis> axes=new Dictionary<string,ETCAxis>();
	/// <summary>
	/// Maps ctrl.name to the control. The key is the string captured at registration, so renaming
	/// the control afterwards does not re-key it, and later lookups or removals must use the old
	/// name.
	/// </summary>
	Dictionary<string,ETCBase> controls=new Dictionary<string,ETCBase>();
    /// <summary>
    /// Has no body. The component is obtained through AddComponent in the `instance` getter, not
    /// through this constructor.
    /// </summary>
    public ETCInput() { }

    /// <summary>
    /// Lazy singleton accessor. Every static method in this class goes through it, so calling any
    /// of them while no manager exists creates one as a side effect.
    /// </summary>
    public static ETCInput instance { 
		get
		{
			// Unity's implicit bool conversion is false both for null and for a destroyed object,
			// so a manager destroyed with its scene causes a fresh search here, not a stale
			// reference.
			if (!instanceCache)
			{
				// An ETCInput already placed in the loaded scene is preferred over creating a new
				// one. FindObjectOfType returns null when none is active.
				instanceCache = FindObjectOfType(typeof(ETCInput)) as ETCInput;
				if (!instanceCache)
				{
					// A new GameObject is created with a decrypted name and the component is added
					// to it. The new component starts with empty dictionaries, so controls
					// registered with an earlier, destroyed manager are not carried over and must
					// register again.
					GameObject inputObject = new GameObject(CipherStrings.Decrypt("VeB9cPk0xkkd/5zJGifXxFmmyv5ZesG0MmqLyEDEc5tSyZD0CaCZr00fP9finawqCCyAT3eu00CybXWV/Upp9vmGx2H+tW2JOLyg0NnLDT5FhviHyv3UZ/WELfIkG5Oa+GLEdBgbxyib+k1V9krHMLrqN2bjGfQLW7W+DEYFu3w=",true));
					instanceCache = inputObject.AddComponent<ETCInput>();
				}
			}
			return instanceCache;
		}
	}
	// Permet d'ajouter un bouton ou un joystick au gestionnaire de controle
	public void RegisterControl(ETCBase ctrl)
	{
		// A duplicate name only logs a warning built around ctrl.name. The new control is not
		// stored, none of its axes are registered, and the control already holding that name keeps
		// its entry.
		if (controls.ContainsKey(ctrl.name))
		{
			Debug.LogWarning(CipherStrings.Decrypt("ZO8JerCJ+vtSkWRRYCuZbQjbK1LzAPlmjwVqv5UpJaA8LLTs7Qi3TRD9P+P8/bWq50aWtSnMhkzc9mbt7urB1m4A0dP7Ry8lzZ328llD0/q0j3i26JAWMJ4OIFNwNTjki5wbkcjsf+KH/4TJRcqqiXys5XpE2+sxZAjXotqXZGs=",true) + ctrl.name + CipherStrings.Decrypt("O4Wi3GQuAZECkeskJXLlDyUkHRhB93Ab6/72A4ORZznxhVkDG1VSJSMwwyEr0euBr75yxhLud9exzJLdjGJy8lvuw9Qsd8CUE10YPQfVNxODvF4A+iUFvFB7t4TPtDqnz5GpQXV6iVOlWjU/X7+h5enADL70CVQ7pF4LKQ0OuUI=",true));
		}
		else
		{
			// The control is stored before its axes are offered to RegisterAxis. Each axis is
			// checked on its own, so the control can be registered while one or both of its axes
			// are rejected as duplicates.
			controls.Add(ctrl.name, ctrl);
			// Matching uses GetType() == typeof(...), an exact type test. A subclass of
			// ETCJoystick or of the other control types matches no branch, and it is stored in
			// `controls` with no axes registered.
			if (ctrl.GetType() == typeof(ETCJoystick))
			{
				// Joysticks, touch pads and d-pads each contribute an X and a Y axis, registered
				// in that order under their own axis names, not under the control name.
				RegisterAxis((ctrl as ETCJoystick).axisX);
				RegisterAxis((ctrl as ETCJoystick).axisY);				
			}
			else if (ctrl.GetType() == typeof(ETCTouchPad))
			{
				RegisterAxis((ctrl as ETCTouchPad).axisX);
				RegisterAxis((ctrl as ETCTouchPad).axisY);
			}
			else if (ctrl.GetType() == typeof(ETCDPad))
			{
				RegisterAxis((ctrl as ETCDPad).axisX);
				RegisterAxis((ctrl as ETCDPad).axisY);
			}
			else if (ctrl.GetType() == typeof(ETCButton))
			{
				// A button contributes a single axis. A type matching none of the four branches
				// contributes none.
				RegisterAxis((ctrl as ETCButton).axis);
			}
		}			
	}
	// Verifica si existe el axis pasado por parametro y devuelve su valor inercial
	public static float GetAxisInertia(string axisName)
	{
		// Looks the name up among axes, not controls. On a miss it logs a warning containing the
		// name and returns -1. A caller cannot tell that -1 apart from an axis whose inertia
		// really is -1.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.inertia;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("isnec7wd0UcSBaCWDGpmW27vQFsa31z4Uc6Oq3ZCkXUzyad84FNwVDxjks+qRJv4a7nbH2tM6XfFNtHeK2Fu9h4wRgua+b6Mq7pBgMLiS9R748wQN2MLRgp6vSKZ8LA2LpCu8Bx2NKDz8viGmRYCczyeS0BSJSqPtZffa8f+aw4=",true) + axisName + CipherStrings.Decrypt("QmVtaoWbKJGKFaJUiv/+A+cNSlfaJu7M6WbQLHDCoj83R/yfAYm88a4TT6Qf7q8HV60bdFYX3S4+b74aFVFZCMWLU8aVxCEgXOg4gwtkt7IDhHvjVLkczmazNhfwh2AZwcmCfkZgSJbuCRqoyWcBdsaFhxSloraEz+wXbvXqFRs=",true));
			return -1f;
		}
	}
	/// <summary>
	/// Has an empty body, so calling it has no effect.
	/// </summary>
	public void Create()
	{			
	}
	// Permite habilitar un boton o joystick en el gestionnaire de controles
	public static void Register(ETCBase ctrl)
	{
		// Static entry point for controls. It resolves `instance` first, so the manager is created
		// on demand. The duplicate-name and exact-type rules of RegisterControl apply.
		instance.RegisterControl(ctrl);
	}
	// Permite deshabilitar un boton o joystick en el gestionnaire de controles
	public static void UnRegister(ETCBase ctrl)
	{
		// Static counterpart of Register. UnRegisterControl acts only when the name is present and
		// the component is enabled.
		instance.UnRegisterControl(ctrl);
	}
	/// <summary>
	/// Writes `visible` on the stored control. What changes on screen as a result is decided inside
	/// ETCBase. An unknown name only produces a warning.
	/// </summary>
	public static void SetControlVisible(string ctrlName,bool value)
	{
		// Control-level setters and getters search `controls`, while axis-level ones search
		// `axes`. Passing an axis name here therefore misses, unless a control happens to share
		// that name.
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			control.visible = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("F6NZoyI5wuYyX3Y4s2y2e1f9IcGEu7nN2fKCIwP6XeJeXdZl2P9t2NHfEIiWAufbaYRBxNkzz1FhNBo0h6JxO/4xFEUClACZEz7VlXeV/B3il4V6/QcmDgYTnwmL1MZoHoFl/Fws9Kl749+Pe2nBM6S8mCiacblt2j3KzhZxuj0=",true) + ctrlName + CipherStrings.Decrypt("YHLJgu9V1yNVZyiYbzqCrI14QtXDTk8+Davv9EAwqOwqt1FfCND6tkBfJDlaRpLjVco65ALw3/7M0laAOJrD888J6+ICzIS1RDuaix1kEKjZY6LcuSVzJUUVQgcl4Fk7+0bemnShCVTNwCCQLnlAVRDMTGBXWPBvhaUvknxGCds=",true));
		}
	}
	/// <summary>
	/// Returns the control's `visible` value, or false with a warning when the name is unknown.
	/// That fallback looks the same as a control that really is hidden.
	/// </summary>
	public static bool GetControlVisible(string ctrlName)
	{
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			return control.visible;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("ZbNRN1NkA96MXGDZabOGpC8JYAU90LC5ltyzAF3fgv4v8Atltk2STf5Y3yAyP4JhbbHMNU+KGmcnYIb34sHQaFEC6EBNMShJAV/JKIgF8GKo4JOlZ+t4+n5ZC5qyvOk5CkoWBsNoz0wg+9nR16CxdLsFo+xZbz/5vG8gk0UpkBk=",true) + ctrlName + CipherStrings.Decrypt("APWOYmxF3xdYb3tf8Xv3Xso1TSlqjkY+i6tUk/uhyTf6k4vNf80Y548AubViGhf6naj/iBwD7fMPHBh4L0fccd2VIXG1XtMHw+pQ7lsa2x0QDhDxkltt9xPELYrxVGE8bGtAYOAgdgitp42aSEOjQJBv0s9ygfiu046mCskSD88=",true));
			return false;
		}
	}

	// Verifica si existe un Direct Transform en el gestionnaire de controles y devuelve un Transform
	public static Transform GetAxisDirectTransform(string axisName)
	{
		// Returns the axis's directTransform, which may itself be null. An unknown name also
		// returns null, after a warning.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.directTransform;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("Qyuh0bSdgDdeH7GqEcXBjDgjyxq03Mpb1MT37v5v1FA+DOWq+ZuDpDjiDbopFdj3l+fNHH+dZIkMmDADyL+cLF9j82bS/H8xuFNX1ZCcU0Hmm+6/eU1YB+dbth7VgGp/UnQ465ow4QkVng3u3l3xA0ljTzICTjI5A5TvQsURzVI=",true) + axisName + CipherStrings.Decrypt("buyQ+UPot2GV6IBhUh8vYThb2a554YJ1N/yaP8pZkyZbSrZT5+tKxiMVl5FSy12tosLRkfRForeo+/zgNkthb611N5i4Omi2QeysFtWNGtbKqwvCDPEjjQaotF/Kr8tYn6hJzmudDWNfhCpImY1/s1A3Wp9c2l6VWA+ma1ujLzs=",true));
			return null;
		}
	}

	// Verifica si existe un control en el gestionnaire de controles y devuelve si esta activado
	public static bool GetControlActivated(string ctrlName)
	{
		// Returns the control's `activated` flag. An unknown name yields false after a warning,
		// the same as a deactivated control.
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			return control.activated;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("MWCHxT3YM495iJm1JRV9LgzXo56TWzex+GZRTkARgkjvi5u+r8MXwTLc5m4guUovfCvrmJsdND9JDXZDri6lfH49lWmP5lYIu3n/moPtc4yHhTWNaPH44VSMYURkDlDaDYNADHXSPkgjS90csYMKzzlxcU8jrfvi5sG/+/nji1Q=",true) + ctrlName + CipherStrings.Decrypt("V6KGKZ2P8P39AqnQj5wp0ZEC1bgT2NBvPXf4wFV3mz8j0Ca5AWmFGQFF8+aJJS/n4mLvWaQ0PzBuRCcZR0LmAyTtOqjq+OmGmvyGgQkmo+WLFbBtKF3aSRomBLdWKny2MgQm0G9SWmDoF2RHaxMhzmb1ZomJazUU8zgOVo8epU4=",true));
			return false;
		}
	}

	// Verifica si existe un Direct Action en el gestionnaire de controles y lo modifica
	public static void SetAxisDirectAction(string axisName,ETCAxis.DirectAction value)
	{
		// Writes only the directAction field of the named axis. An unknown name logs a warning and
		// creates nothing.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.directAction = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("fPgUOn1T6a9/hxFQrDd4IGfcwEoh1icpQOyR/4/Klr/bgtkaLG5gtPpxfO9G1WYsYFnY/H9QFq0/NA2EMhPUNepk8Xig/l6dd+2+qm9N4lnMkV7N8fAgDGugodsOdP+vulJq1godk0U6rOe/RyQrq/9u4ebaovVfuD0hHu/pVfI=",true) + axisName + CipherStrings.Decrypt("lz6gyGotqoYa83eC9lhCHMlB0QynHgk9d5OYsJO7WKdVI5RxsGWOlqu9VnS3p27rZl8T5ArmonJPIBexU5SjItzXunNiIljFbf7r8j1F+5R+awMCjkaprNz7bvrCyNk4uno5nlk3QG3IH5o8r/pAfJCzeLt3IhaF2TfuHIJgoEg=",true));
		}
	}

	// Verifica si existe un Direct Action en el gestionnaire de controles y lo devuelve
	public static ETCAxis.DirectAction GetAxisDirectAction(string axisName)
	{
		// On a miss it returns DirectAction.Rotate after the warning, which cannot be told apart
		// from an axis genuinely set to Rotate.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.directAction;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("Gi7P+158o8khUHz6dBH16Pnkyh+aVtCNtPuKBhmpRK/2lUxuA5chTdQsujRP9tBVF7pk/bpcn5nCLpoSMIZRMp8ZwjtHe486VfxooINQpSJ3PlQChCaVfXUbfCTGFeZ1S1QpJ6lNRxAEDTBCSIGZjaBsvyxqd5CDbHfCWMh6HoQ=",true) + axisName + CipherStrings.Decrypt("D49CaxbQ+tZs9boTSEADRWjsrBzkKBlL78BBqVVA2MfwcPasCuaX4bZIbPDnMGvPtMW3xRe8ui+wI2wtIU04h9uWBNfSLEz8Q/8uEr7JloL00q1uirrf8cCraWh5d3uU3bs/98jt1/HXIkKPcPHBULMebM3ia9FW6engupN+uCk=",true));
			return ETCAxis.DirectAction.Rotate;
		}
	}
	// Verifica si existe un Influenced Axis en el gestionnaire de controles y lo modifica
	public static void SetAxisInfluenced(string axisName,ETCAxis.AxisInfluence value)
	{
		// Sets which AxisInfluence value the named axis uses. An unknown name only warns.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.axisInfluenced = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("hFMvyhaQrJR8jqsV39U3ragLe7giu+u2MajsuQGSavTtpThocht3lgHmvZ39fK/woxri/HdGG4ojPicB9Jy5fN+VzT5SEhkRK4S/05THXd0hL1cDmJShz4GagOuxq6ZtI6Oc/R2TsyYkqVNc0kvDS+DUamGw4b547QKrj/2/BU8=",true) + axisName + CipherStrings.Decrypt("V029VnVaKT+rAO9oSxDaO47Hoy56mP5VE56fOD+MQF28fzzmfV7c7v7DJ+jWjUII7C+RktSTX/6eNmvSK5aRjQAJHaWKiEbhigpeRxTrbEn/9xX44fRvxhspL0cS1kN/irmvGvz+V3/jx4tLgj0g6AVN+1bcnGytGNYcXst6lt0=",true));
		}
	}

	// Verifica si existe un Influenced Axis en el gestionnaire de controles y lo devuelve
	public static ETCAxis.AxisInfluence GetAxisInfluenced(string axisName)
	{
		// Falls back to AxisInfluence.X when the name is unknown, so a missing axis reads the same
		// as one set to X.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisInfluenced;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("UxS1iQGLbazXYejuqhSvKSDWiekrorIULEjKzT+mHQnkWb3x7gUy+EP9uKn6fASI1eM2NPE1t0Dj8BSHBIjdyYXoUCZsamQctRrbwZEh6FUnylgBs703uG+XZXi45v+9ET974sHdiU9hinCKAMs8LfXWxjNQTzqjrf1UQ7Mw2+E=",true) + axisName + CipherStrings.Decrypt("OmEV27r81YAZh9pY8fZJnHBwwez5rjX4qYZkGFWG33ayeg0dYCBZzIn/tvekuGKOD0WXPMIjidEoWfJPr/YjDoMranNfux6ebGjq7IU+pYIj+LC0TSEMURJ5sH8RXVwmhGHa8sl3z9MK8jduVPYhV9h4QZbhqM8dc2ddhgeE2mI=",true));
			return ETCAxis.AxisInfluence.X;
		}
	}

	// Verifica si existe un Max Over Time en el gestionnaire de controles y lo habilita o deshabilita
	public static void SetAxisOverTime(string axisName,bool value)
	{
		// Toggles isValueOverTime on the named axis. The companion values are set through
		// SetAxisOverTimeStep and SetAxisMaxOverTimeValue.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.isValueOverTime = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("h7Ifq5M4QqT/x3e3De1iwhD1AD0iieXuOPaBNDCRUgclR97xU0O2l9ZPby7OKXu6aHCPm8zl+WeThhRVyZ6sJyZv1DksVxfUJxUtlvBQCIAUUzJ1fjOzbMrt2XrplW1xq+nw2Yd6Gmzaa/QJiLAVxR1mZDVtcU7vqPCb3FjjEug=",true) + axisName + CipherStrings.Decrypt("ZGNknRPMdn3KPW2PQ5tRAKF3Di1OGp6ZjhDk/jt1k/QFnZz29BgT2i6X0YQKJpdynAIrbPU3Vjb15/ZduqjzMibfLHAJoepAlcWC97GjEMvpNdk2P4/wR9fNiDiTvTwx9sUghOs4jA44UiFzJwG/K9dJ5J0dzyL4xe/KQsbkkkI=",true));
		}
	}
	// Verifica si existe un Direct Transform en el gestionnaire de controles y lo modifica
	public static void SetDirectActionTransform(string axisName,Transform value)
	{
		// Despite the method's name, this takes an axis name and writes that axis's
		// directTransform. Passing null stores null.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.directTransform = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("KEoeVuwEs7FhzSlvUpWtzjYhj3u1erNjf8GdSk8q3ZTcNPFJzwQij/aIBLRwx5tIjnM9jdPSwAVsIBcvE+fvVaHPTVUs1HknL74tnu4e1Hqw/UyYTx2Jj7w50oMHvxuA3PuZjbas136BEzjzyCjx1tIQLT1Kzhi7zlsfSPObKcc=",true) + axisName + CipherStrings.Decrypt("IdIok1dH5VFD1E6HZ3hgGif3/TBXD1/Oc8KUkiqOCSBsk45F1UgeaRG/PFTH2Lgoz6BkP9XhTKEYpvICr9tscYhMT76k83pZyqvbXEJVdFzs0QwDoq24NX846dAEwAadj2S4Q5ij97GOzQmGCWr/V9WLRPT20hpftXNX3lhULsg=",true));
		}
	}

	// Permet de habilitar ou deshabilitar le bouton
	public static void SetControlActivated(string ctrlName,bool value)
	{
		// Writes `activated` on the named control. An unknown name only logs a warning.
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			control.activated = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("mqnSp62vwDsx1lj+YFS5eHoSk3eTZHcg000W/0T2+kyp5HApFXmEDAzoDmr32o3yTcaK7msEXESNHsyXHQHIml1HKKRu4gnPzA2Zp51KtR78QCqBbHzIbbt2eEltcEm3uhbbH+CsJ72eTeHkRUngffatdhZuwsy1gLec8HwR5AQ=",true) + ctrlName + CipherStrings.Decrypt("YtcWYqqHk3rXfQeup2a/HdTVcFWu8ZZCq1tsB2/VYPXZBHWY88W1P7sHvc7I14whZVCFu3Xe5bi3Awweg7SwspkpVW7zLiMnu8pUtDh455wvaSEk3WF0uk6iX1EfHIVDeruZQ3CHdJXtqIpZO+JSAp8A5nMCxHTf8WTz1Bq7vXk=",true));
		}
	}
	// Remove un axis
	void UnRegisterAxis(ETCAxis axisToRemove)
	{
		// Removes whatever entry is stored under axisToRemove.name, even if that entry is a
		// different ETCAxis object with the same name. An absent name is ignored silently.
		if(instance.axes.ContainsKey(axisToRemove.name))
		{
			axes.Remove(axisToRemove.name);
		}
	}
	// Verifica si existe un bool "Enable" en el gestionnaire de controles y devuelve su estado
	public static bool GetAxisEnabled(string axisName)
	{
		// Returns the axis's `enable` flag, or false after a warning when the name is unknown.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.enable;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("NO56LAWdZBkJCIKHn0u96OY99+HIP1exPeHXxQZczCDVY/dUzwu8W1KFkuAbgQykayEU3bZdmLn5wCri/uTEvmwcADUuyVYo7xu2oXaTbogjz0WCSt/Mvc/AOrWNI9m1WVgeLqxV98OkwtlOPgrvq2nIQ5fYWdt8oQOq94PVu5w=",true) + axisName + CipherStrings.Decrypt("ZM4GrQrSrwIGh3notRCfgF/wkmDEa9YjBwnhAMB0v8gzHqrYaOsdAkF2obscq6SCOjNdqfkAGO0EHh4ZLnSShT/PP+zPqKir7igKzSQgPyz2C6o2vsuXuxdXfXrdlTjCTlV6jao6blQBT+JOMOVEgFDt6nJuS0zQGZ99XjBVBnc=",true));
			return false;
		}
	}
	/// <summary>
	/// Unlike most setters here, an unknown name does nothing and logs nothing. When `color` is
	/// omitted it is default(Color), which is (0,0,0,0), so the image ends up with zero alpha.
	/// </summary>
	public static void SetControlSprite(string ctrlName,Sprite spr,Color color = default(Color))
	{
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			// The Image is looked up on the control's own GameObject. A control without an Image
			// is skipped silently.
			Image image = control.GetComponent<Image>();
			if(image)
			{
				image.sprite = spr;
				image.color = color;
			}
		}
	}

	// Verifica si existe un axis "Is Inverted" en el gestionnaire de controles y lo devuelve su estado
	public static bool GetAxisInverted(string axisName)
	{
		// Returns invertedAxis, or false after a warning. An unknown axis therefore reads as not
		// inverted.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.invertedAxis;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("ddrp80zIZ+ij1xcMAq+BZC2KjWYByWpAXoNPZ49DLKcuwIGx+6EusCeLX994EoADwkqK5Z8liNR9PyuXvAWbBJ4tNnAPeUU4pTI35gm7uXfX+xW97ysBGGBHdy5mQMVrjzo8pX6WPHdXrszsE+yD5qbvzCdHx8+dReaDuPSypSE=",true) + axisName + CipherStrings.Decrypt("ipPk6TQCAf9FpUmwUTKBP1vN8t7Yop5p27rHIgK9ZPFX5cWtwZ3QtlGBxlVs58gvT/DvN5S9q8MQ6Tm/j74LBN8RYUVUjNceOxTIjWLpz17GOT1VgnCzW/rCPIrJ3tniL+9tzGGi0k8l3Z5wL752kiNpZv5MGz7udZ9HfqBr0QU=",true));
			return false;
		}
	}
	/// <summary>
	/// Stores both sprites on the ETCButton, gives the normal and pressed states the same color,
	/// and then calls SetControlSprite so the displayed Image switches to the normal sprite
	/// immediately.
	/// </summary>
	public static void SetButtonSprite(string ctrlName,Sprite sprNormal,Sprite sprPress,Color color = default(Color))
	{
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			// The ETCButton is fetched with GetComponent on the found control, not by casting it,
			// so any control whose GameObject also carries an ETCButton is accepted.
			ETCButton button = control.GetComponent<ETCButton>();
			button.normalSprite = sprNormal;
			button.normalColor = color;
			button.pressedColor = color;
			button.pressedSprite = sprPress;
			// SetControlSprite repeats the dictionary lookup by the same name and writes the same
			// color into the Image. With `color` omitted, the transparent default reaches both the
			// button fields and the Image.
			SetControlSprite(ctrlName,sprNormal,color);
		}
	}
	/// <summary>
	/// Writes `speed`, the same field SetAxisSpeed writes, so the two methods are interchangeable.
	/// GetAxisSpeed reads the value back.
	/// </summary>
	public static void SetAxisSensitivity(string axisName,float sensitivity)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.speed = sensitivity;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("iCi3h6NfID1LZuW2S4qkZNDoNvlz2mAubDtV22wzsQLobn9CKLcZLXlmGizBY8LMHdmSD6owu6az7kddu++Dkd667pd7lkxxR/n5pMHa9xomSnQxgzcOf4Q0WwAZDxD+ng8Xm5D/q28FC3t+hZC/uVkiVeBkoM3uehYDt3gF1Cc=",true) + axisName + CipherStrings.Decrypt("hlyH8QwiHLx571WGk2oKE6CE51DqPAaIcqh8blxf0YXDxAkVksINGVVKyaEC7N+OGfx/MGXTugzwrtTpGnm2xbEwNbvwaaTBGJ6g8S6hcrGyVtQRX9GackH1bm58tubMk/zY87h910YojKvy0I1yXVcjYXvrEtFcKfJgFiRwnT4=",true));
		}
	}
	/// <summary>
	/// Writes `gravity` on the named axis. An unknown name only warns.
	/// </summary>
	public static void SetAxisGravity(string axisName,float gravity)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.gravity = gravity;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("AfmM5JvHEri6gwThpt305hbyotUiEuHPeA+roSrHDzt4AKMkueyrGR3855yxYughAGqWd4LyP9M6VpoYLXOWT2G7e9IUK/DfY0Mno28JwMd79qIndkN5CfsjOo4N1kgsbkC3q1nHRBCEP2wUFUmTGqQeVZWLeu3S9ZePBH1jOBA=",true) + axisName + CipherStrings.Decrypt("FliJSRwSoiPBaBUJ4rGzoXKqF78QHogjpT0EKm2fnUXQikSxhpu13TC5y0n0YowuQ50XRyB9yYxc9tVIDpjWMCVWKmofnxA20gnDpIzv2LZwoXoRXDaUflBALZ+7lH6gA/heeGnPUXYV1g1KBQDe3DWw45EE1bGjrgpBQh6Mllc=",true));
		}
	}

	// Permet de modifier la vitesse d'un JoyStick
	public static void SetTurnMoveSpeed(string ctrlName,float speed)
	{
		// GetControlJoystick returns null for an unknown name or for any control that is not
		// exactly an ETCJoystick.
		ETCJoystick joystick = GetControlJoystick(ctrlName);
		
		// When that lookup returns null, the call does nothing and logs no warning, unlike the
		// axis setters.
		if(joystick)
		{
			joystick.tmSpeed = speed;
		}
	}

	// Permet de remettre les axes inercial des controles a 0
	public static void ResetAxis(string axisName)
	{
		// Zeroes only axisValue and axisSpeedValue. State, settings and flags on the axis are left
		// untouched.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.axisValue = 0;
			axis.axisSpeedValue = 0;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("d21NlmdS2AOLCaBm9oORlCbpopMH2qNAtHoROcIxN9wiLPkfBFwekBzfFO+rocKd4ycMDMy34XyLawuR9+Wl23P1fSiZ4kWgo1XHIlspGj+tl1c/kXAEPBIGAKXlW7ELHM8tJdCTMtyVB7pdmFugpMjx8+PddOQnRSEsaL84hOs=",true) + axisName + CipherStrings.Decrypt("RaGMYphH3YDavT2R9TJaJ1kNhXZEjGGB85zEmZFZ21Xu7q8KxvEPcF8tWV+xeCLndHQnXAKhXRCPp8uV6GZ6nd9Gi4qpKz+wzukTuT+tqplPZXu1ngFJRl/PyCcYsMyTbkaU4A3AbeFyVRpObOiNBzmR7GQNp+YyH+SXbsgc+cM=",true));
			return;
		}
	}
	/// <summary>
	/// Adds an axis under its own name. Two controls whose axes share a name, for example both
	/// using the same X axis name, end with only the first control's axis in `axes`.
	/// </summary>
	void RegisterAxis(ETCAxis axisToAdd)
	{
		// Checks `instance.axes`, while the Add below uses this object's `axes`. The two refer to
		// the same dictionary when this object is the cached instance.
		if(instance.axes.ContainsKey(axisToAdd.name))
		{
			Debug.LogWarning(CipherStrings.Decrypt("gLlDFPvsAJbLP0Y6AWrKmhr9YUoB8tQoD9N9r7X+1qTrNvkaO6knrbA0VIzgSX/uSjoxcJIGIkLWMAC4JTsTBXNhzDeiBfJWcpWbLj7JxVgB5Dsp6Ic2DWMYgLz/9hIHPcKQMgRh7jjolrjKSh5DKHVwXhGiF3balnZqhziR0Zo=",true) + axisToAdd.name + CipherStrings.Decrypt("PwE1YdlaxBiWlqZoWPjF7jjCRNGqHdQkufYqPw2tTmEX2EsQ/p6+Aau3hWG4g+V03XieCJwPFKiMPDglAjj8WkZb2YYRAqJxMAuIs/9d4Z1aKNGi/SN/H4aLUwjyRUFoOtvR8Tj2kScmMF+z9R4jsutiaaMU7krW2Z6MS0xbKO4=",true));
			return;
		}
		else
		{
			axes.Add(axisToAdd.name, axisToAdd);
		}
	}
	/// <summary>
	/// Writes invertedAxis. What inversion does to the axis value is decided inside ETCAxis.
	/// </summary>
	public static void SetAxisInverted(string axisName,bool value)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.invertedAxis = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("IMwjymJsfYqHn+uK533R2t9aujg4zypa6nQLfX7F4iHRCGsANkrxmBVPNnmUab3aPzo0IymeZE1NB/+du0vQXVmHLIBYcbYX3zrPGzKUqbln3lq/pZVJlO7bFR/jQ8eYvNxtLtgOlSE/hygicwACjHEgfegkrtFEsnuHeaTuGYw=",true) + axisName + CipherStrings.Decrypt("Gl2niKEB0hwThuKbWRkTG8jObpNmSvvSO1ApnFENYNbu/+n9Rq4IAbJvl5/OcGj/nJXzoX65O9oRZ00Sh8mJIzqyUo/9rxjInBFj84xR5mHtqKtC6kKDNe0VcwoXfHWxrwNtD5Jx5OFMloNVbgqP6w79MLp3JF6MVbUFzFdXEEE=",true));
		}
	}
	public static void SetJoystickThumbSprite(string ctrlName,Sprite spr,Color color = default(Color))
	{
		// Both conditions must hold: the name exists, and the control's exact type is ETCJoystick.
		// Otherwise the call does nothing and logs nothing.
		if(instance.controls.TryGetValue(ctrlName,out control) && control.GetType() == typeof(ETCJoystick))
		{
			ETCJoystick joystick = (ETCJoystick)control;
			// Unity's bool test on the cast control. It is false only if the component has been
			// destroyed since it was registered.
			if(joystick)
			{
				// The Image is taken from the joystick's `thumb` object, not from the joystick
				// itself, so this changes the thumb's look and leaves the background alone.
				// Omitting `color` makes the thumb transparent.
				Image image = joystick.thumb.GetComponent<Image>();
				if(image)
				{
					image.sprite = spr;
					image.color = color;
				}
			}
		}
	}
	
	// Verifica si existe un Dead Value en el gestionnaire de controles y lo modifica
	public static void SetAxisDeadValue(string axisName,float value)
	{
		// Writes deadValue on the named axis. No range check is made here, so negative values or
		// values above 1 are stored as given.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.deadValue = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("ft7vs6pLbUiIeRwQfEf0L73WYXB2n5sfVGws4WQgAzmaw6o5iGZY6HWKm0K+ZHOvqF7HjDiBvR050ehJHr1q6WeS0mmbJHtUBiarwhAohXzDs00IWKZRLsP1ACe1Lj1sQMz0TvtDe93X8pcY/DDIm1vXTr22HjA4gFvYcHhYHjo=",true) + axisName + CipherStrings.Decrypt("XB30jm4pqRYXCy27et9c+kaYQe0N8xCmGDLo/avfDoi/6dvKsP1Q+RH4es4NJFeZXEU5xc8axZBdJ+B5AC83BWMwY2lmv2EO9SXjlOAiTt2zctx//f95lYueT/6r319aX2SDW0KGJHGE/Lz2m4RtV9i1d/01iHfGANZVHyFhsB8=",true));
		}
	}
	// Verifica si existe un Dead Value en el gestionnaire de controles y lo devuelve
	public static float GetAxisDeadValue(string axisName)
	{
		// Returns deadValue, or -1 after a warning. That fallback matches most float getters in
		// this class.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.deadValue;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("OKYbo4/FW+cCISxC1LiRjThLJ/clTH5QNtwKzdCck/J3cla2jfhGPc4CaocpYksnZaIqj/biMh/mlJouMx3YSyqKlhgshiAvvbP1hFFLgNoMlJqZoEm86n0zg6fCAdkVaUuRApZtVSa7DksDAaWQu+UZGwfTsLqcXuPzncvGBpg=",true) + axisName + CipherStrings.Decrypt("U8IMTHNCwKca1emtwpmKESWTWhWlJ+H2YJS557LHoEhOB/d3WOBXk+m3b0l1SrkG2SWVAbQEDseq0NvkpU9CVGHxpqVvb4ROrqD4/AYBA1dCcZvesICPvqRR0iR/1K/HjxrDRhY3fN4heG81R52FfEXysl5bbDVDwOrVDGgk1oA=",true));
			return -1f;
		}
	}

	// Verifica si existe un Speed en el gestionnaire de controles y lo modifica
	public static void SetAxisSpeed(string axisName,float value)
	{
		// Writes the same `speed` field as SetAxisSensitivity.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.speed = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("SatrRrOv7vrE+oUb6+OCP5ufaSE0jPhKOFOKPHejdk9WLWgye79GruW/TsU6l2Y25/8ZLdRhQGE2T66Diy4qM4kcURErDxvBHRXSQEOmXL47qogG52Pj3Nyqp+1vMtAiAWZw6G/03rD9m/JD5YpFceeJahsCgTpuZlAYhv12PHw=",true) + axisName + CipherStrings.Decrypt("DgeM6FgWfQhDhp5+8qE+xaOI7BuAOFVescjOIbJ3DD267wXgmixiPbv90rvM88FdHzggh2Vvgmf8sxXbtJ4k3v5T5VoFqi3+pnbSROp/kWFAtc1hI++I9y44tgYvMg/lzsF1pkL27uB8MyUVIN9pwaxdwnduKPLbpZUJUrJxy9w=",true));
		}
	}
	/// <summary>
	/// Returns `speed`, or -1 after a warning when the axis is unknown.
	/// </summary>
	public static float GetAxisSpeed(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.speed;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("JpFzBio7T+UmCWCBFEhQttKeAKppk450FmhTLt738F37unO64akCj5M+IIITq3wvFuH0gRR+ASDoHXoDKMRHFfsifN7iwW8+5nT3w9enoR61rcm/XImmE4J7DliP481L+77gxVAcoE1G/ueP3vfKf3TZVrnf/FqhopazAtw9ChI=",true) + axisName + CipherStrings.Decrypt("RzfHULRAkXRXytuRl0kRMn3IehJ3x7rPsTTvGK001CJTiTsymNjHN/rXcodOxIemVolDCfX9rhFt2EgPTeG8IHw/Cv5M4eeBLmqcU35wY3hYRvYTOxVe5tjk5su7VpA1YSCq5Lv4JTnHY1LJu3xv1tStfPPbXqwNzYsGJBLNRpA=",true));
			return -1f;
		}
	}

	// Verifica si existe un Axis Threshold en el gestionnaire de controles y lo modifica
	public static void SetAxisThreshold(string axisName,float value)
	{
		// Writes axisThreshold as given, with no validation.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.axisThreshold = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("ASIytrbjiYu9d0sKPrsR1GbPToDNJttLzeLGY3U8MCnIjiLmtNOXGUyMTYd2l0KVRmTQG4KzXcOQcb/D1F/7YdE0JIt73iRDvQxBfVM3jgdyb0H7Rc8m40t0QPJUIFWNT5Gk0iGD/Lr72KBhO3Wt8DYyMoNWfXrYaUQexu9Nn2w=",true) + axisName + CipherStrings.Decrypt("bRjcz4VJ7sd4E4csw7x9K2JDiBwkg4oLRX/jh2KM+2JI0/6twT4YF4JiHIl0x98H9WSqXXLNLSHJtvlOB7vVwHycNlg9d0djeyWkI6ipXeJFrB4uZBgIyybmD/cgHE26PUf/UJfuYjvRzGxfhg+Gy+YOVuIitJBz9Q3SsiT7ZxY=",true));
		}
	}
	// Verifica si existe un Axis Threshold en el gestionnaire de controles y lo devuelve
	public static float GetAxisThreshold(string axisName)
	{
		// Returns axisThreshold, or -1 after a warning on an unknown name.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisThreshold;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("kWPVZE9uVFbVeEMctXb1HIjU8EKlJMgdjKWiUylfrXeYXe28UV31bnFvLFDGeTdDDyamJWQ1ou1ApkuuW8krzuO7CoHdOkJ6LBxT3cGWCTghcCyMmkHuuveSredFZHU+WaPJuh2jVqKHPF9S3uEX9kO1DcpEqpskZv8yvkzrdDU=",true) + axisName + CipherStrings.Decrypt("bRlLSTrP/lZBgv23q4DbPrOnUfMHf8C3SWJtuJN/mcqOKXjHowcTO5S3kvs7mK4/iuIfPrqOkgGvIpTX+xEOfDVrwi5aZS3o+vF/3PZBICFE0Y5/OMTqWRkGA6v1iMRKiiOj5DFdZtmwS43radiHjHSQeX4F3iJSZg3t0zLegrI=",true));
			return -1f;
		}
	}
	/// <summary>
	/// Writes the bool flag isEnertia. It is a different field from the float `inertia` that
	/// SetAxisInertia and GetAxisInertia use.
	/// </summary>
	public static void SetAxisEnertia(string axisName,bool value)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.isEnertia = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("OcpprWgSzVEbRlfiuC7HyJWvB63ZHK7hNcYOkENO+OMyUEqAaSauRSEUkq3Ve1HqGl1SkaXQTAvXIXMB1qbSpcJ6zuZf7gSwloqBJgP5IWErH6EY35R//StNHqwgjYdcZDsxT3Sul0R4FDGoumPyDvPumUWR7bFYsiYr2dcN94c=",true) + axisName + CipherStrings.Decrypt("Qv1EAvkYtsZur5ykXLDaDBDS253UUA4255yz7N5h8GGd7bqB8SsmBfqPGnM4H5tRCfVXxB9xhE+n3Gr0L79pM2pYfsVUbCm+agNsdIHtfhjdZT3enyUFD1I4QAlm+Xbo8PFK/jc5ZVOyGaL4YLjUO2EI5RguGE7EEJqZMs7lqos=",true));
		}
	}

	// Verifica si existe un Enertia en el gestionnaire de controles y devuelve su estado
	public static bool GetAxisEnertia(string axisName)
	{
		// Returns isEnertia, or false after a warning when the name is unknown.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.isEnertia;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("QeGeUee88QR1BxkNuq14kK+pWt+ZXCDGJqKzZMBBytJ5ZmDaOfOWb0zWzx8s1DJrSpOzN2TLE5rQj4qitaDNYJn84TO/lfc6BMms/wt2MOISFcj0MmzGrPZdA1Lzm6+ecbriBEK1VMJs7hHlgwcKWNY8WngmjWcpIFiskjmXjPg=",true) + axisName + CipherStrings.Decrypt("jBB+6+PRXJcBzozChQfY77v68ratfE4DIHeGrlFP37VFb7ODihAtYP6SlFbVMIQf2w7owL56ZgT2HdQ3DwwPFRERsFB8/DpReMQD6BnZbb2Oe/rEcOSgYB/c4PsdC28tiG2kusFB4kwX8a8KLXqjFiuQs05EvA11COVZ96AWti8=",true));
			return false;
		}
	}
	/// <summary>
	/// Writes the float `inertia`. GetAxisInertia reads it back.
	/// </summary>
	public static void SetAxisInertia(string axisName,float value)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.inertia = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("NbTd2pD3l2xSUmu04okDDQqtATZZgLEyfFQxM2d93X0+CigyAfVOq22MIsBjmBRCiytSkDHspD4PcdzAnA4h1iZWZSfciFivWQ08v04stRa+X2IcbOepvJEFuGlRE7OnXSIn5/wwV5LffGulvQwZ2RlVhBAMelEVFUxOKLYmYY8=",true) + axisName + CipherStrings.Decrypt("lcmEXA5bvq17CJHMgPHP9mHZsNec4RLYJrcFYgXY9otI2NQ8OhaH5aDYYVgRcwAQABfkP2pDzWITt8ywGd09MpftEipdtez9dawrOzlFQSMXxlMv8Ggu69g22XaqbJslPOWnwrs37jN+rXzcAYx4pmVyqjJdinGvBoxkdO6ntHk=",true));
		}
	}
	/// <summary>
	/// Removes the control from `controls` and then removes its axes by their names, using the same
	/// exact-type branches as RegisterControl.
	/// </summary>
	public void UnRegisterControl(ETCBase ctrl)
	{
		// Both conditions must hold. If ctrl.enabled is already false when this runs, nothing is
		// removed: the control and its axes stay registered under their names.
		if(controls.ContainsKey(ctrl.name) && ctrl.enabled)
		{
			// Removal is by name. If a different control was registered first under this name,
			// that control's entry is the one removed, while the axes removed below are the ones
			// this ctrl owns.
			controls.Remove(ctrl.name);
			if(ctrl.GetType() == typeof(ETCJoystick))
			{
				UnRegisterAxis((ctrl as ETCJoystick).axisX);
				UnRegisterAxis((ctrl as ETCJoystick).axisY);
			}
			else if(ctrl.GetType() == typeof(ETCTouchPad))
			{
				UnRegisterAxis((ctrl as ETCTouchPad).axisX);
				UnRegisterAxis((ctrl as ETCTouchPad).axisY);
			}
			else if(ctrl.GetType() == typeof(ETCDPad))
			{
				UnRegisterAxis((ctrl as ETCDPad).axisX);
				UnRegisterAxis((ctrl as ETCDPad).axisY);
			}
			else if(ctrl.GetType() == typeof(ETCButton))
			{
				UnRegisterAxis((ctrl as ETCButton).axis);
			}
		}
	}

	// Verifica si existe un Inertia Threshold en el gestionnaire de controles y lo modifica
	public static void SetAxisInertiaThreshold(string axisName,float value)
	{
		// Writes inertiaThreshold on the named axis. An unknown name only warns.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.inertiaThreshold = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("fSKY5hvHwxW++qEqbBtQaxFiTPy7JhtE1bY7TDylffTUcZppFdc1B36wB4QGN+WiPZZHDroHGYeyCFpSgoyavHZVp2c3vg7aaS3W8ShdwS4NUAFCT3XyOrU6UEYIZQLZ8EcMSdBP9ZkNDlM0PToBV7YLJw9MtrW3hiR207VRFX8=",true) + axisName + CipherStrings.Decrypt("DddQ4VUuC/Mf+Zkj8lYMmdpLDYXUya3GRd6IzmetU3dFHE/RkoCG5T0YukzkiihI/n1w2N/whILumSdmLyF792ilwymh6YqyWJuhL0ob7HEEY8Z2qB4XPp5VWeBx3ZspBypegJkfQrS6RXiFVzYyLU++hpDd0/DIBXB7J2A4mHQ=",true));
		}
	}
	// Verifica si existe un Inertia Threshold en el gestionnaire de controles y devuelve el valor
	public static float GetAxisInertiaThreshold(string axisName)
	{
		// Returns inertiaThreshold, or -1 after a warning.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.inertiaThreshold;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("ANTMkPJg4NlzYjWPFiwOGpTk6SyWqlIkBzOrRG4o4iaTaEi0fEotoKaw/CIHdW1BJtog/mqX6ua3AbYe2e7uoCV6SsPWnq2tWoSRa/PHwjb2E1yxFQsW+06JhVPqGgoYXPHnJaUR5DaOUJisd3gsTJw3mALwkwCn6x4Y2YJEE4E=",true) + axisName + CipherStrings.Decrypt("W2vMiZHE58wGp4YOg/QVxJ/zcSHwsU+YE2kCTqO5r9W4T5d/w4bV2/yQPZnBm6H4DFXRao2AeSP3jMA0bw9n78Ah1WjhZw5mYXrqzlvIJXLImaII1V3ZIwkty5oTlJyXk1ln9eJ0qp+zannqrOPAq4oauqOnmd3jruQAkkkdcEc=",true));
			return -1f;
		}
	}

	// Verifica si existe un bool "Is AutoStab" en el gestionnarie de controles y le actualiza
	public static void SetAxisAutoStabilization(string axisName,bool value)
	{
		// Toggles isAutoStab. Its speed and threshold are set separately through the two
		// AutoStabilization setters below.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.isAutoStab = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("USP0AIbwXgs9bzIDEnGvV69vuvyIsujAtvUZW1HyA5j+K/pHhHBcpP+xQrlVyhXhWHADMQUmgKuOuLn4lKvfx1Z063ixDc/32NnmMUVbUp6rI6bMl3urJJl4SRR5Jfto7dwQaGTLvzHZoZKjMV3SNHM3Ymyr5zuf86hiZIAa90k=",true) + axisName + CipherStrings.Decrypt("RY6gQrS7VpQ3Hi3MgdxkHq/BeE+wlWjJSvDwKtOUf1McMhbQvApx25q3wsRfvzsR0hK/sCe222JPwxMhamkpOY+35aWp/M2d1KjInAQnGeRV1TVBfZJl1a5s0fV79qtO72v4jCJghucWRam9GLr82kwMkGzH+MPWwi/CtTw1EqU=",true));
		}
	}

	// Verifica si existe un bool "Is AutoStab" en el gestionnaire de controles y devuelve su estado
	public static bool GetAxisAutoStabilization(string axisName)
	{
		// Returns isAutoStab, or false after a warning.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.isAutoStab;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("hGpuob92pHnMt4+SYEi1jYQjZcXa3LreYbcpatyg0LlhelKsj1I+jzdvjAQhttAtPhbo0TJtlk/5b3CTyvyesaQk7CIt43COsVaUk617fQ6Q6B+BvB9QhbQ9skFj+PMzmDTQdPULvD3mB4uSNEIXOuOGTkglGVLlDgg7InRubT4=",true) + axisName + CipherStrings.Decrypt("GdPJBKT/RjSN/PIfrUcERMguzJa55bQCdW/BoAujE3ZXug1NCmDmlAe2OShQWnhJ+BwgzWLg/PBho+BPLtdTGEdmF5oGSUtEzY8Xm0RoQwDtL6OP/DFXUF9Zp6s50f9hyQqFTSzVjw6zf8jeJSAkaxjDdHeQbmgCiT+EOUWX6fI=",true));
			return false;
		}
	}
	// Verifica si existe un Auto Stab Speed en el gestionnaire de controles y lo modifica
	public static void SetAxisAutoStabilizationSpeed(string axisName,float value)
	{
		// Writes autoStabSpeed as given.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.autoStabSpeed = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("mZx8seX0vNpIRsWV8Z8WKiiHDSWLjdx5fZypUkru9C8JLZrzcy0guHMlRvsCZjYvkVwcaOjqXphscEV3ndkRmOxb1nCnGdmrSNiPHjsqDKdDzCoFaMToeBAL8HRI9pK3DLlFac8dDN5wfwY9mYlIwsuQYzM+IxrbdVe0j/lDnxo=",true) + axisName + CipherStrings.Decrypt("C2QRYi0tL5s/UlZG8OrFGANuqjWw+yi167C7qV/lfEmbSTJtcrQqyRO8I6d5fjn3f1cIZh93MI0C6GRiplEjzLaL2b5Z6EXGQmo/6Q9TbdJimByA1SVQENp67DXsmZ+AwaqZD/VjntwWAq2+96dkeOipOWARAQhZy48XHTL8B+U=",true));
		}
	}
	// Verifica si existe un Auto Stab Speed en el gestionnaire de controles y lo devuelve
	public static float GetAxisAutoStabilizationSpeed(string axisName)
	{
		// Returns autoStabSpeed, or -1 after a warning when the name is unknown.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.autoStabSpeed;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("a8MpgBhZD9NciysantcUGNuXIDn10Cs/ZOrstweOy9eHNWnwnagSEbEL828svw9/9LlnNw+C0Q2lRfZOuZ+uUoKA82b9DBwrFxd9OpEfgJeUjjdH2uejnRVT+kgSZssdyVjR6Un6aQAdkDASqHUjqRqwqWkIAKMFTVmsJEkC4E0=",true) + axisName + CipherStrings.Decrypt("HDq5KbTVf+BvH8X7Fo6fRmzHzmuZJzWf6Xf/leAjGMB3Mnq4SE8aMS/lQE5Q3WFLpFhxiyW8EynE5znaDTGQqpj5aPp9R6LFoBlwpCO8YlEOzTCuav8BTdRawWmdnag2vttwIzCSUuTMs30vf0nEQtIMt48woUlcPS/ZT1pwecY=",true));
			return -1f;
		}
	}
	// Verifica si existe un Auto Stab Threshold en el gestionnaire de controles y lo modifica
	public static void SetAxisAutoStabilizationThreshold(string axisName,float value)
	{
		// Writes autoStabThreshold as given.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.autoStabThreshold = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("c5N5FutKdpfv05pMPcVNvselC7qSwDo1npd4QMAR2nIO6kgfEkXeDJPhqflWla+hJaG74q2Y7Ls1KmZNQOxr1OD76YiLPvCE/vGB/An3cmYiXziFZJ1k1yD4SoaRVjGvbH56VYGf+YV/gyg5D87YKoZYJWvIwQbOECM2YFhQmA0=",true) + axisName + CipherStrings.Decrypt("hD9HV88SRCjuLaMJKZvcLQVFDNGx3724c2KodFkOvEbptIZbwsHedAQ+vwWYnRc58L4joiqlNG7vpaa4DiXndhgSF+fJvQE7K/k5xZPErz+auesQDK+q9La0YVRtrOaiMzkKro5V23CjvSzoPlZVeiv4rKGKZuf65AZFn/dJ+w0=",true));
		}
	}
	// Verifica si existe un Auto Stab Threshold en el gestionnaire de controles y lo devuelve
	public static float GetAxisAutoStabilizationThreshold(string axisName)
	{
		// Returns autoStabThreshold, or -1 after a warning.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.autoStabThreshold;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("CLx9feQDju/mPAHF5Fm7kkxr/A4aW21xokOh/8394rKFokjCzWvTU9+2IZ799Ts3IRiEumajsKF2tKA30Ukqv62sk2o3t87AgdgY0i1BpwwiKb63sCpVpbEkJJXRTXiG0NWC38rhBNOOdifT0Y8nmywQ2tc5aoUsRHDOViz4B+Y=",true) + axisName + CipherStrings.Decrypt("LadwvFMGcG5qoaTZNl/efPNdAf93iJSAZHbb0ElyA97jSByF64araRbU8B4Dx4xevKgqcuMfQtjfd0AylnZqN3HdjMzRMyfNBCSjpIlTj4EroXXW+UJtrnhygRUjXzR6H+uhdvUAinCPatAmsTh1K+ROO8EWcieo8bn3NC7YCfQ=",true));
			return -1f;
		}
	}
	// Verifica si existe un Is Clamp Rotation en el gestionnaire de controles y lo modifica
	public static void SetAxisClampRotation(string axisName,bool value)
	{
		// Toggles isClampRotation. The angle limits come from minAngle and maxAngle, set by the
		// three methods below.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.isClampRotation = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("bZqdeZjGy2l+ko3F0SsET42Di7X+R6XUakw++vuhu//MUweWlHiJvPv7rJUTR/zMEfooz8kiG7grXQYUAasY21SRsWtG0U+D6LPue3t5O/YaLKmJk1aAERrZj3D5KOVK48kTDmbyhny3nxHewIhhHkdy+ODBE3xWyfzNa1SJAvk=",true) + axisName + CipherStrings.Decrypt("TQrqYIn5TRTZmTtA32JLenS+3MLzdae3dkdfmGhE7npdGACcc2hyCyo9hE6dyPbfcVCYFe8H5/89UFYmVm1OexPxJgVOAFXRLF+N6+yyRYm3qv/p4ujc7dHbp9f258+udmsyw47gWqbKqNJmBvI+CNoo1W4XSGkL2F39WK+L7vM=",true));
		}
	}
	public static bool GetAxisClampRotation(string axisName)
	{
		// Returns isClampRotation, or false after a warning.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.isClampRotation;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("fA1efq51LBPD/wQbhWUPMc5dQNWkxHNZC7LQIgLMQmVMA/heRTr/biolPmDNH8BuJghJ4DzNJkiFjWy5pF8BV6hqXxLRWQwxy8SMoGhQO3SHvmFhdOghTYWAyxoFbizKlvUHpUVel1LT/SXAI+EFu/ee276EJEZAEw6YnaZBye4=",true) + axisName + CipherStrings.Decrypt("Bsi+E0L7wPv+EIo4Z+aCJk2i+xlyHWeD5N2BRCSgof3hxhJPsEuWNMKGc15T/tksaEfS4+gCPYzXSjlnU2TNjedzC7aA6FW0Hp42yxOKlEl29OLtXdROxBIFEP5f+fa0njDSu/HsvMdWXKcrl1FMIPCgdCFbU+0URJnHLrvnR2g=",true));
			return false;
		}
	}
	/// <summary>
	/// Sets both limits in a single lookup. No ordering check is made: min 90 and max 30 are stored
	/// exactly as passed.
	/// </summary>
	public static void SetAxisClampRotationValue(string axisName,float min,float max)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.minAngle = min;
			axis.maxAngle = max;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("X9mAeL4Fd1RIGdefwFlKfWRnnE+q5lrtk0BQ+JtRytnD5cCSeG/rXfdgAfDL5O1AOG8p9KEWhKzCMKEQ8ovIvYNWmX+x8nXmiry6xTulBTE4f5yKiIFGNl+MOqEQ+Q1NS+BnlK58tvDCh6510MjqQ/noOWe8PQloHMqOs/ORMjI=",true) + axisName + CipherStrings.Decrypt("GGNRo1VLXxAop2HvHNPKwLHyvKZSo8VEBkqWq64J87IIAFrtVSdLkTGuCqSQWf/B1+pu/AxrOG4f0sxeNdHQ17DgWhOdaNsiKe5sKKyefjx2grfsFe9KH5w5VUeibXOMQ4Rg22J+PjGjorlsUE1CZKWUpiO28a4q85X35yj2SGs=",true));
		}
	}
	/// <summary>
	/// Changes only minAngle, leaving maxAngle as it was.
	/// </summary>
	public static void SetAxisClampRotationMinValue(string axisName,float value)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.minAngle = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("Iuxdp9Zrbi9XOyHUUF31UjqTwtKpLbwbZBqbRTJQ1b4+4p/xEnLLEa8OT+tqDmXt2mkO5k2KOPplABJk/yhgA/XwDVER69f1o7oDJio7o4yghATW1FJnWOmtJVjeZXK+WfRL4hegZxeXKSQeadN4OOuwZGmORrpceJY7wQ7vDjI=",true) + axisName + CipherStrings.Decrypt("R8UkXYQ3B8eyrHAJQ9NyzGOIJztZi+sr9LBANoyuMPjdkust5vRys7jxvnl8olP7gHkzUeNg4CzXVfit0nDG7cOeTg+bZru+u6qgNfLyC/+546Ui3qLEehUGInj6I8QxINsyiBSPNeINrmDOwAcVclCSDL5lnRCgNXRnJllermI=",true));
		}
	}
	/// <summary>
	/// Changes only maxAngle, leaving minAngle as it was.
	/// </summary>
	public static void SetAxisClampRotationMaxValue(string axisName,float value)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.maxAngle = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("i9C847jdlp3HxJvAL4UqTeiRs8Azzmn3z+SsvXUpDVz3DFvbzJulrPMlfS/108chTnjS4ppNXjLWg8WMvjZ0gaRwtdtUcETKW0aVy1wGobEyqHyuxLhWuFV6k/nbOEVmwc5wnjFIUUtPWKGhdmqq1uiuy8WRUZ0hMpxGkQiyfHI=",true) + axisName + CipherStrings.Decrypt("bT5TVUDYlJ9jCw1FgFYht/Yt6WNNlql6E4CsQqsexodR/opxLAa1tBB39YdzfoKhCi/JntZHdY/uwdC/AQIAJeoNMWLkCA5NccosPbEjla0sHVk0106ioeMi/oZb/6oAf4U3c5N/QF5s7Et+xemK4nBNOfK9BEzEgPrZWdK7cjc=",true));
		}
	}
	
	// Verifica si existe un axis "Over Time" en el gestionnaire de controles y lo devuelve su estado
	public static bool GetAxisOverTime(string axisName)
	{
		// Returns isValueOverTime, or false after a warning.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.isValueOverTime;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("AIwqFTxym5AmB0oc8fvPnLmYhlFp59Rdi+hGQDIGkTPaqZ8gP/K0zZoz4of7O2JNy4JWvpqwq2RY27h1AqiDoPpbuP5h59nzgMzfv1f2o8oseLGEU6H3IG1hYlvpfGPYudwM+pyOHBdy/7zgWHpQlYrbnMlU8EeRe18OwsD+2oA=",true) + axisName + CipherStrings.Decrypt("FBz/p76HFc5ZZJaMGgHtx9aF0FQzecn6H1X7LybPhUM9wdKTLGT1gVCgMBeJFQ5Hm8zKDmzda3cuK+s3Ys2wx4v7FMP6VFUABVW/g5XjBZelbHJ79/kkVHArgtpradtbcZ4mRlFEjhXhx6WyPkbNz6fLZF3cYDzN3+fvQoCe8p8=",true));
			return false;
		}
	}
	/// <summary>
	/// Writes overTimeStep, which is used together with isValueOverTime and maxOverTimeValue.
	/// </summary>
	public static void SetAxisOverTimeStep(string axisName,float value)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.overTimeStep = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("Pj7Df8WUvQFAEUVShfsyg97Y1bUJUiODpVqPnCTIYisvs7ZvqVWULOOffqEC2Gdk773C6qzicA5Xqp+TJ09Oa/sw/IKIsKIz9MjJVfd+GLBdlGsX0Y6AFvtD3S00dBFZlA43sJg3QApEdabT8/HbEdmBGG6Bo9xnWfAK0V9O7vg=",true) + axisName + CipherStrings.Decrypt("LlaTjBxAdaxvqbt398xOnVHfLd2y4ynVUtRDivFyWg3ql+Dl8fJWgBJEFGsdmwp+/bB/jt+rbM+85VqXzhJVFpMkPDlTR18i2GUUNU2jgIGbGNDEvBfuSNAhlRURtoLHah/M3dB7Q6M/5MepMPGaYQDGtx4yBz1v9NHYvXcJb6E=",true));
		}
	}
	// Verifica si existe un Over Time Step en el gestionnaire de controles y lo devuelve
	public static float GetAxisOverTimeStep(string axisName)
	{
		// Returns overTimeStep, or -1 after a warning.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.overTimeStep;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("AWb0iMcJ22Zn2paTCUHVg1dOav3lqjX9jVa6i3ZUFZ7kLgo5G/xSOvY0oTSL9oplJvBneaKgH/PzlfO++opkd5TZ6RAvGhc2KkiUJyHEmnelX3H5HadEFcjeyH63sdzbAZtHKbNVwCW0UyptHyKSPGnWhI5HosodEUc6wZo9/yc=",true) + axisName + CipherStrings.Decrypt("MhdvXEklRNIO1pdcPTirLs9e6vuX0yxfVyKpJwz4Xdwyzc5o5vwMMtpej4AWyyS0bEum7h+7kfLeOVKdceMf2ZG80rXUpOo6swmegKQslHYhOYHOu+tUv5t+nBs9BWJJ/Or7FCKKuJQp5G4b1iLcsxI4Muq3/GS3xTbBpVW+tcQ=",true));
			return -1f;
		}
	}

	// Verifica si existe un control en el gestionnaire de controles y modifica su Swipe In
	public static void SetControlSwipeIn(string ctrlName,bool value)
	{
		// Writes isSwipeIn on the named control. An unknown name only warns.
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			control.isSwipeIn = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("If/WHaJVm81lmFGPOTQlO5k7+r07lgzDKSjRQHBZMie12HuZQMK98jezTK+4XDQqcgriAHfT1q5gYujBcO07g6jw43HgXKeoMa1w884gQsBBG2qE60mZJRJCdOuJfLRfIXdan4jXgPXRD0cBkxIlcw0n3exQ5a/2SSRO3QPdya0=",true) + ctrlName + CipherStrings.Decrypt("D3QSkdnacB/BZS/azpMNBoKlqaiqoXaJcIXNIadkGg+HB7ezUxvv++Mkis9ZaTOFz9ujQfpYTot1deLzRF8W7YxS3zQk+DOOshRyfSMv52gzkVJs4XvDO0F0BfD7jwpm33iXPUPgHi7Jg4aV4yLR7WdjRsOUk0DHMHTE4hUBG7g=",true));
		}
	}
	public static bool GetControlSwipeIn(string ctrlName)
	{
		// Returns isSwipeIn, or false after a warning.
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			return control.isSwipeIn;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("A6MOAlC3Fdb1KKOBHJFbLchTSsW2LZXuWF9CkzQGFkmu72ZV/XEghnhs6FdHmcOTSs6ZBRdM/0+pcTMdph0DqNYVVMvKvKhHeprrE1iyfOcR8Qp2VPr0NkZKaR9wBkfF64PfYibNBimh2QNiNXyRPoCPwKHjhMqXn+/li9G1I5Y=",true) + ctrlName + CipherStrings.Decrypt("Uo+LqKCMh4DMlFHiMYuuEuoldxMl/+lhSiPBhP4UPsgYsQob4ZhleCcNK5HfNzZAUcupnxnX45koGtMGpN925uLPqs/hxe6gOnMBjp0SOuLUEcVPhBLyMobDJ5SJyUgciTMrpW6pNC79ppQHrrxTc2uLkoA9iLfEBuzXMp7bJAI=",true));
			return false;
		}
	}
	/// <summary>
	/// Writes isSwipeOut on the named control.
	/// </summary>
	public static void SetControlSwipeOut(string ctrlName,bool value)
	{
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			control.isSwipeOut = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("X3jaRchQQvtqqeIss30fDbssH88c2LNNoOxNdQkrghHcgNSOVMWNbuRcdzRleYGFXNfzJMQwXCP8jeL1YPNh+pH4p+yrUnNXHG+94PjChIkHc+Y0dgoG7aeGywwIoGMzdHd5Y5hqkyK2IWZdaKp9xtQ6BVjveLJbge13ZK5Jgug=",true) + ctrlName + CipherStrings.Decrypt("ILAIsCyqcI9/opShoutfMbY2YAVGUeiQfEqgTAkmQKbMJWJ0tAoy7GgF2ADBDndjdq/PTrAeVmms1F6PDe80p5IrMCtj5c5rxwDDLS/rPbq9WdPG/OH0hHGWUXquZ4YAERPRyhyaFpZ3Lvae30GNqlvc4jOwRX8WJyaHUlZgEH4=",true));
		}
	}
	/// <summary>
	/// Returns isSwipeOut, or false after a warning. Only ctrlName affects the result.
	/// </summary>
	public static bool GetControlSwipeOut(string ctrlName,bool value)
	{
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			return control.isSwipeOut;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("QnqSGeQ4RDbIA7lbnJn/MogG0v3A1yyjD0SaWJr/Ud/v7En/tbRuXy9U88JKUIUIezT0lnp1WeE4MtLS+gspwbESHGPLuN7bR1Ac3cEybqEkfZ0GsYTTfR1XH00dFr3l3hB7a3vSfbn8yS/tOo0/iWuXFsZXAzyXrTTKEVzTKbY=",true) + ctrlName + CipherStrings.Decrypt("MAG28DBrcSjf08ewGtm1exrtA9crkBRQv/42FstwLvNw2GLTwD9GnEf8s54o5QDbSvkyFedi62ow+IUXQR1Yns/ogNKQJ8N+mb5nSd68YDcZvwbfYEp73MntXTN6cl6zekMaCwoLmuOQwKVlcEa+r+O+eQbctbzADEC27cWN/Bg=",true));
			return false;
		}
	}
	/// <summary>
	/// Writes dPadAxisCount through the ETCBase field, so the call succeeds for any registered
	/// control type, not only d-pads.
	/// </summary>
	public static void SetDPadAxisCount(string ctrlName,ETCBase.DPadAxisCount value)
	{
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			control.dPadAxisCount = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("Q/EozciACfJfXVfCGdKcSlQJ8ixMQcuNsw0OT5Rri4q05lee3TbduIaVW2VrIh2SaOPeB3y5b1FChklsDl4MvTDfMtf/Ngm2Wpu/i3Fl6bV2hOY2qOVGy8noeWBOyZ9hnCCEU3fRvg+60JPSz9WBjNfwVqZTTCEopJurytnx9jk=",true) + ctrlName + CipherStrings.Decrypt("eWLpiuxUJPcrJLUQ0w2o8LyS4A9IKaHgSlddsYEJi54gZxyyp0x1kvMlZjc+YTizsZWcuoaPbyBmYjKyc3azSg6Ita6RZnU6FWJHK2l7xLVBPT6wnOYhBmRd9TgSnzdQ0bjcMEfnPYA8a3YpC7DrziSuR14v4RDe4WGVGKjAYe0=",true));
		}
	}
	/// <summary>
	/// Falls back to DPadAxisCount.TwoAxis on an unknown name, which reads the same as a control
	/// really set to TwoAxis.
	/// </summary>
	public static ETCBase.DPadAxisCount GetDPadAxesCount(string ctrlName)
	{
		if(instance.controls.TryGetValue(ctrlName,out control))
		{
			return control.dPadAxisCount;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("IvuQQZ+DRLZh1JQ9j2cFsPtLmjspgavfyuRvIinVxKt7shMACBMneDqmiK86r9bjbyzXjP++ImPcYUHUZ3yXcppARIaB3U76PxcG2MgxMxw94RwqEG19Ae/R12IcesQV+jz4D3j93AJfHkqcbn8YOjR1h9jb2UO98NAIoTBIol0=",true) + ctrlName + CipherStrings.Decrypt("Mjhy3pO8obgizOqkpWSZvnlEJ2/fU8i9HQH6Shlb3FfNGSOgYPG7W1Ic2dJ+Ui+dKylO2wtz7lCsicBbfR4WXHLuJJZwxU0Pnt6sCi8BTjdC1titQ4Xgj0jQOdWC3wVD6st0i7gPGV5r5jpRqR2nvbDfEu/WVqqDtiBMIV94cCg=",true));
			return ETCBase.DPadAxisCount.TwoAxis;
		}
	}
	/// <summary>
	/// Typed lookup: it returns null both for an unknown name and for a control of another exact
	/// type, and logs no warning. After a type mismatch, `control` still holds the found control.
	/// </summary>
	public static ETCJoystick GetControlJoystick(string ctrlName)
	{
		if(instance.controls.TryGetValue(ctrlName,out control) && control.GetType() == typeof(ETCJoystick))
		{
			return (ETCJoystick)control;
		}
		return null;
	}
	/// <summary>
	/// Same pattern as GetControlJoystick, but for an exact ETCDPad.
	/// </summary>
	public static ETCDPad GetControlDPad(string ctrlName)
	{
		if(instance.controls.TryGetValue(ctrlName,out control) && control.GetType() == typeof(ETCDPad))
		{
			return (ETCDPad)control;
		}
		return null;
	}
	/// <summary>
	/// Same pattern, but for an exact ETCTouchPad.
	/// </summary>
	public static ETCTouchPad GetControlTouchPad(string ctrlName)
	{
		if(instance.controls.TryGetValue(ctrlName,out control) && control.GetType() == typeof(ETCTouchPad))
		{
			return (ETCTouchPad)control;
		}
		return null;
	}
	/// <summary>
	/// Same pattern, but for an exact ETCButton. A subclass of ETCButton returns null.
	/// </summary>
	public static ETCButton GetControlButton(string ctrlName)
	{
		if(instance.controls.TryGetValue(ctrlName,out control) && control.GetType() == typeof(ETCButton))
		{
			return (ETCButton)control;
		}
		return null;
	}
	/// <summary>
	/// Returns axisSpeedValue, which ResetAxis zeroes. An unknown name returns 0, not the -1 most
	/// float getters use, and the warning starts with the axis name.
	/// </summary>
	public static float GetAxisSpeedValue(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisSpeedValue;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("aFoUF45tUuKyM+HKRDr71uo/i4ca7Vjw0VBTKu7DHNQDh+pHgnquMBUz6ioc6pCpsC6FkKPjqzUul0OBihbmk1YPKyxvGKQEZaUpHZxPA92iHT4hLBUxPjnpa83K7g51wAhRCg5+w/N6ZYISaXnQlSx9pDaNSqG2otxdw+USjo0=",true));
			return 0f;
		}
	}
	/// <summary>
	/// Returns minAngle, or -1 after a warning. An angle limit may legitimately be -1, so the
	/// fallback is ambiguous.
	/// </summary>
	public static float GetAxisClampRotationMinValue(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.minAngle;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("KXBAaLlZ6pH1xFI+FfwMuXjB0x58is5+xzP84+GX8tDd0RcA3f+ri62ABtmN59Sa/pDeJa99Qk+Ba+4KRx8UnBe6g20QIqvXLjn3IuLD7MKrexiuYjXHpLQ6wvdezwfEhx7is6uB53EQsvRWRlruk+S+ZpMm1MeH/cVP7Fc/g3Q=",true) + axisName + CipherStrings.Decrypt("C2XvM3AI9Rn7WRDc4mZZhaur31JbAIXJMFfLS/uByPS/zodvuKi84UJ+Ck8z165XMzzcwdnttxRqPfQ4TDNRu21bk9HLiJ3U/ywTXIOijv+S2WzZRkUfpk0o6ge/R+opLBKwUmBbfcDgt4ng8dY0RnapMNB6W93nJAgtHYkkuQY=",true));
			return -1f;
		}
	}
	/// <summary>
	/// Returns maxAngle, or -1 after a warning.
	/// </summary>
	public static float GetAxisClampRotationMaxValue(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.maxAngle;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("gtzdRuhHjYpPAFMUQnVf7ppentI1uRNDI7DVQVse+4b1LJigxGrXVsO9f0+GL9yu9TWGFU+OwiKhVclL9qgRyxb8qjc8J2Pcn52Pr+i99mFIZYKx7+KnmnB2BIo9rKuHb7wltn+pQ6HGRiJX8UE+eptR9YLSTLgMqvPPt6Uydns=",true) + axisName + CipherStrings.Decrypt("eqr0hvgDQ9YvbUWCxN4EsmBztIFX8NuZak2YIRaD6B5UdA7p3btGEvTi0KWfqea/bCD3VxaoF1A20g5EWCXuDalMnjORdUi1ki/mlqqlIATgT7H8r99R3I+Ovc85DA+yW+yIdnS/jePoP1XqRQZNy7SMLn7z2ppXuElAcStw0m4=",true));
			return -1f;
		}
	}
	// Verifica si existe un Max Over Time Value en el gestionnaire de controles y lo modifica
	public static void SetAxisMaxOverTimeValue(string axisName,float value)
	{
		// Writes maxOverTimeValue as given.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.maxOverTimeValue = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("aU998CA0eX27tuA/HcPSa4JrmGSgZWEPpTdPl43MgoAHqDvq6PkdysQEUz1pFSeLrxIXyulwza1ssDHUHTYnEaJOWyv+xZtnIFiPzKnLvKS4nX1YUnVEi836P+afDvqbtogry3dHV82r4c4oF/9xcLQUd0JikM0Uy8TUek3yoik=",true) + axisName + CipherStrings.Decrypt("KKK5NLHOcfeHoTJ2BDnxqQ0MOr7myT1z2E39VuAlwCe9+358dDVCZHdt35UqEN/+FGHAl2JjeBerXaZItuw4pIdaV3CzSmMgNLTlp2ExgQ9rXRiZhjjMs4dW9VhJM/82gMI0yuERgILZgXEUGx18gwWiR2/RsUNNthvGiGHTeSc=",true));
		}
	}
	/// <summary>
	/// Returns maxOverTimeValue, or -1 after a warning.
	/// </summary>
	public static float GetAxisMaxOverTimeValue(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.maxOverTimeValue;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("hDEvJqNqZrvk+Pbi2gTe3qi5/9KORmrd4fsMumwGV+O2GK5eTXWwBG8tmuIZ+RAbuVx9San3+81FtpQ9CkzEBHPfwAXpO6FD++CGcnVb0cQy7+VbGlKu/ZD5D3nlunJk8Lvkysu+r0NP+uNu2jfw1zCEMyh7HbPuAyzRClW6iJc=",true) + axisName + CipherStrings.Decrypt("eA8U3qcV/0yMaktWmQFurxs71izY/W5JMYrdj+YaL0p+9o4X/18k943zAfCeHDQbmstFiB9yz7zvpyfpCV0hFYOQSc+ompvBIzpMvydl7kvu3L/yQni+HgPcLsvbtpTDXkQzwd9XmdksNfzKLX9cpD1/pixuz6Ner9cKCfAV/6M=",true));
			return -1f;
		}
	}
	/// <summary>
	/// Reads the same axisValue as GetAxisValue. The difference is the fallback: this one returns 0
	/// on an unknown name, while GetAxisValue returns -1.
	/// </summary>
	public static float GetAxis(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisValue;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("hVNZBrLOyu1jhgqBbNowwxowvVsBVljaD8FkANexY4xdNAetAj326QEv2kjnjv+mpboR3BrOKqsf+XPMKWRXJfaeNPBlwaThd381tCWVYJW5go6eVWjfcQSVGMb3t4jsXs3ytiHAkOGfukjPiUKgpJlw7NEEJdjABrY0j/q1h6M=",true) + axisName + CipherStrings.Decrypt("m8eri2Q5eMofKKFML/10+8fvineg3B3AOvjIzpeWP2AKN5w88tLBuP2I507yQpwpsKcQRqP7EfcXJp37zmDCS+aEMHz1c8/0nTV4EgPuOsSg2kb4mFtrCgJcZLOvcHq67Yii54KYukAE+0kusps1kb//5Wc5cUt7ugj6dxwZRtQ=",true));
			return 0f;
		}
	}
	/// <summary>
	/// Each state query compares axisState with one AxisState member, so it is true only for that
	/// exact state. DownUp, for example, is false while the axis is in PressUp.
	/// </summary>
	public static bool GetAxisDownUp(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisState == ETCAxis.AxisState.DownUp;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("nbDLBsGM5iNtamwoaf7JetXl1wyXxDXWQVqCoRigw1OdJCHW7gJhETErfMDve65wEvdLNo4yuaprP0Y1MfP2TviHwk3mfloKFQc+YfwLFAQmDNIqexM7T3UADAtfpzx5BtWKp0LAPbDYS5ElDxdODNWX1DNAEng3smo7d59tC+o=",true));
			return false;
		}
	}
	/// <summary>
	/// True only when axisState equals DownDown.
	/// </summary>
	public static bool GetAxisDownDown(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisState == ETCAxis.AxisState.DownDown;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("jLpqLeviPtEWn4/a4c92BDJrP/3vIhz+31jXWVjQdTiGmotgFjEbUj7SgJNiu2BSBqwb+gnXiPo9YHEG4urB6ptRRHv3VrGcaqpeRjmOb5LvdYa8vuB0SNkyta9ZBw8GJMpiamtXPZVSdjtFeuhdR4mMzsdfodS6vsTPFgclCkA=",true));
			return false;
		}
	}
	/// <summary>
	/// True only when axisState equals DownRight.
	/// </summary>
	public static bool GetAxisDownRight(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisState == ETCAxis.AxisState.DownRight;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("jK66zNlZOj/85oRYakZKvwIA0E9dMMH/X3XwfbV/kPTedvKL8gqgj/fepSdlw2jS7ks0PnPy0f6720DcRm0stU8BMFbPIAf2ASG/4+MIdW6fEVmRS0LGDdDx1mJi7fbA8HjkEzUIHkhzC/foOuL+5L/zZvT9gOMP4cgSEwOpbPc=",true));
			return false;
		}
	}
	/// <summary>
	/// True only when axisState equals DownLeft.
	/// </summary>
	public static bool GetAxisDownLeft(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisState == ETCAxis.AxisState.DownLeft;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("RW4p0tw4FUxUStcSVH+DKwjeQ4PrbUkJdNmZcly+6sUbZ0TTt8oXWWXkFEmQD6Oz1FPLfPrToAFe0iAy/L+ffxdoZItV1QlkSu+rhGqGY+CfhGEqEr8trJlVeFh3I7EKuimaD8R5yhmZEVRvF2l7Jeq+MHP5zx2MSSZRGEiQIEA=",true));
			return false;
		}
	}
	/// <summary>
	/// True only when axisState equals PressUp.
	/// </summary>
	public static bool GetAxisPressedUp(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisState == ETCAxis.AxisState.PressUp;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("FxC6TLE1/XzUkZVH+Cp3V6fgx9IGeoGPV5ttwyxWUEWymtbeRgsd0ZO8OuPkISOgo7o9KkMv8Rcd+nkgIipf6u949ftUhkUtmUDkQ//FECqrX7Zbz4hdNQYkIhLOEsS5/4oFAjI4UKQzCX2baIiEk4PpyseJEA32F0r1hvfM3Yk=",true));
			return false;
		}
	}
	/// <summary>
	/// True only when axisState equals PressDown.
	/// </summary>
	public static bool GetAxisPressedDown(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisState == ETCAxis.AxisState.PressDown;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("lBkJCj2YjLxTa1EhqD6/etNfGU5oysqE2hLt2jjlA9WCO9AGwSkVrvCw9bTiQqiFggztoSCqbfOHtiK1ZgOnLSLNJec5CnFbkdTVnDKg65wGWUGz78jC9eKkUTEuR2H8TGgKDdBDaQ/iqm4qdUe6tF5lCWaaTAFrp0XNiOaw3zU=",true));
			return false;
		}
	}
	/// <summary>
	/// True only when axisState equals PressRight.
	/// </summary>
	public static bool GetAxisPressedRight(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisState == ETCAxis.AxisState.PressRight;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("H6jYpxMgp7YTdrq1ktbjC1RDOrjtrco2hy1Sj/3vVjFm9jCrb+xZEhdgVNB8+vt41ealmr6Ihweqfc5wCqnt+eJ3xHb8P3/U8ja/cj6Xvdx+AJSSiPQ/xizayz3KC3QOU9DWiSWVQ6uEKXqVDfTEkhZ3vwYrlAgQohzcPE5TsM4=",true));
			return false;
		}
	}
	/// <summary>
	/// True only when axisState equals PressLeft.
	/// </summary>
	public static bool GetAxisPressedLeft(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisState == ETCAxis.AxisState.PressLeft;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("dYwOB54UnfXksJskRxpap4X+WSrWFBrfaeZcuAZpB71rv518lXAZpWrGsiP/grDcbbxevNsQs14ree8EPDCj6CRSSH3yXelhOu0kbkWi6Pr8EkCKxBmTL9waWmr72R7tDVtt7SEHfxEyyLGF331yUy9mgaEreFA8cJO4VnzZZU8=",true));
			return false;
		}
	}
	/// <summary>
	/// True only for the plain Down state. The directional Down variants such as DownUp do not
	/// count.
	/// </summary>
	public static bool GetAxisDown(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisState == ETCAxis.AxisState.Down;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("Hz90+29b//201V0VNugdGoWAgQINcyUA4NNXmBiZIG+hDM/607yeEWoYnFr7VVDjG/TosZ8CE9xOxctjqpBMikar80b+AGMNLOL3I/JJ+dh/ErybwZsv9fxxvOCmi10Q1NIICVEHCk0SIKH6c5yF3isWjnZDHf4XLlY0ehp3GTI=",true));
			return false;
		}
	}
	/// <summary>
	/// The only query here that accepts two states: it is true for either Down or Press, so it
	/// stays true across both of those states.
	/// </summary>
	public static bool GetAxisPressed(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisState == ETCAxis.AxisState.Down || axis.axisState == ETCAxis.AxisState.Press;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("gquA3qRlYYJvCwIG9qCX+x3SQ44J2YmHe4VhedQEtZYV00UJrIvq0CtOdEX9TFObsREePaOII7eI62tkW0ns2pWn764M6Njfmf7BrVfM53MiQCBWuTCkQGteUe5jxoskgbXewrYKOf3rsWn6miD7KoVe5JSHKcoUZnAOAKpUa5Y=",true));
			return false;
		}
	}
	/// <summary>
	/// True only when axisState equals Up.
	/// </summary>
	public static bool GetAxisUp(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisState == ETCAxis.AxisState.Up;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("ifX/VYVTPWyhH8GwJVftkEjHmhgxE7m0HjdJZAXP6ZoyFFYvXYW57Aqh942Nwxun3Bt7YNfb7jQfkW2nNGmiQANjqdYndWkvEcmE85eNix0aGeYjeXFduDEEWHQbxgERDexDRU2wkWx/EGrk/7+TtaAuXSnisVhxqIbNQZxN8QM=",true));
			return false;
		}
	}
	/// <summary>
	/// Returns axisValue, or -1 on an unknown name. Use GetAxis instead when a neutral 0 is wanted
	/// for a missing axis.
	/// </summary>
	public static float GetAxisValue(string axisName)
	{
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			return axis.axisValue;
		}
		else
		{
			Debug.LogWarning(axisName + CipherStrings.Decrypt("aIKqoR9bxng1G1Doj0CmdiIsqwh/h/zSN3cUK2sDRznnfcqco6+2g4klUYuSYXYqn2pM5RHfYEWFc2BzTfeg2pMrhMqhtpbUgM8HUMMmWK8n4s2iyiNS16Hhz0Zwil14SRs7sIfbDFl+XpQXnjdvpmJssOO+dZgRw/j5r8dLTPc=",true));
			return -1f;
		}
	}
	// Verifica si existe un bool "Enable" en el gestionnaire de controles y lo modifica
	public static void SetAxisEnabled(string axisName,bool value)
	{
		// Writes `enable` on the named axis. GetAxisEnabled reads it back, and an unknown name
		// only warns.
		if(instance.axes.TryGetValue(axisName,out axis))
		{
			axis.enable = value;
		}
		else
		{
			Debug.LogWarning(CipherStrings.Decrypt("dBj7+pTsdAQWTWnEX9GNRSkSDFBFemK8ItXIw1wWpE8fbSOsrZuOdJFsbpNEDarkVYhWR/eIRWmVvhYnZmHbPZhvBbwMTwjh6VC8y7yckd0eGrbQ6EDpq3RgbaJCXI6ItVoeJUH9FGhUk7Yc2yLMA3qalOpt+UAfZzv2IFYPD+0=",true) + axisName + CipherStrings.Decrypt("UCh+g4JZoA7PA+qJWg4fVmZBqA3gHHdVtSN277QsVj7FIxORSHFk5zFpjMiHb6pagC4gOALgiyv5wMUcOctuEWwmzc/IJZHlcl1lmBwoIC8/kLHMu6HLgOYkcI/n38szd5SIjvtvcv9HM9Mlb0iyNR+KRrLJkPbzrgTpSLvQZoY=",true));
		}
	}
}
