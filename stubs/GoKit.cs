// Small working replacement for the GoKit tween plug-in, which no registry serves: Go.to moves a
// named float property of the target to its end value with a sine-out ease, one step a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType
{
	SineOut
}

public class GoTweenConfig
{
	internal string propertyName;
	internal float endValue;
	internal Action<GoTween> onCompleteAction;

	public GoTweenConfig floatProp(string propertyName, float endValue)
	{
		this.propertyName = propertyName;
		this.endValue = endValue;
		return this;
	}

	// SineOut is the only ease here.
	public GoTweenConfig setEaseType(GoEaseType easeType)
	{
		return this;
	}

	public GoTweenConfig onComplete(Action<GoTween> action)
	{
		onCompleteAction = action;
		return this;
	}
}

public class GoTween
{
	internal object target;
	internal float duration;
	internal float elapsed;
	internal float startValue;
	internal GoTweenConfig config;

	/// <summary>
	/// Moves the property one frame on; true once it has reached its end value.
	/// </summary>
	internal bool Step()
	{
		elapsed += Engine.deltaTime;
		var progress = (duration > 0.0f)? Math.Min(elapsed / duration, 1.0f) : 1.0f;
		var value = startValue + (config.endValue - startValue) * (float)Math.Sin(progress * Math.PI * 0.5);
		target.GetType().GetProperty(config.propertyName).SetValue(target, value);
		return progress >= 1.0f;
	}
}

public class Go : MonoBehaviour
{
	private static Go instance;
	private List<GoTween> tweens = new List<GoTween>();

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		if (instance == null)
			instance = new GameObject("Go").AddComponent<Go>();

		var tween = new GoTween { target = target, duration = duration, config = config };
		tween.startValue = (float)target.GetType().GetProperty(config.propertyName).GetValue(target);
		instance.tweens.Add(tween);
		return tween;
	}

	void Update()
	{
		foreach (var tween in tweens.ToArray())
		{
			if (!tween.Step())
				continue;
			tweens.Remove(tween);
			if (tween.config.onCompleteAction != null)
				tween.config.onCompleteAction(tween);
		}
	}
}
