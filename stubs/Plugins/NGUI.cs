// Stand-in for NGUI's widgets: labels, sprites, textures, buttons, panels, inputs and bars that keep
// the values the scripts give them (nothing is drawn).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha = 1f;
	public Material material = new Material();
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

/// <summary>A button; OnClick runs what the host program wired to it.</summary>
public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	public readonly List<Action> onClick = new List<Action>();
	public void OnClick() { if (isEnabled) foreach (var a in onClick) a(); }
}

/// <summary>A text input; typing sets value and the text of its label.</summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;
	string _value = "";
	public string value
	{
		get { return _value; }
		set { _value = value ?? ""; if (label != null) label.text = _value; }
	}
}

public class UIProgressBar : UIWidget
{
	public float value;
}

public class UIScrollBar : UIProgressBar
{
	public new float value
	{
		get { return base.value; }
		set { base.value = Mathf.Clamp01(value); }
	}
}

public class TweenRotation : MonoBehaviour { }
