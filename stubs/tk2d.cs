// Stand-in for 2D Toolkit (tk2d): sprites that keep their sprite name, collection, colour and
// sorting order, buttons, and animators whose clip plays for one second and then reports its end.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData : UnityEngine.Object { }

public class tk2dSpriteDefinition {
	public string name;
}

public class tk2dSprite : MonoBehaviour {
	public tk2dSpriteCollectionData Collection;
	public Color color = new Color (1, 1, 1, 1);
	public int SortingOrder;
	public tk2dSpriteDefinition CurrentSprite = new tk2dSpriteDefinition ();

	public void SetSprite (string name) {
		CurrentSprite = new tk2dSpriteDefinition { name = name };
	}
}

public class tk2dButton : MonoBehaviour { }

public class tk2dSpriteAnimationClip {
	public float length = 1;
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public tk2dSpriteAnimationClip DefaultClip = new tk2dSpriteAnimationClip ();
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	float left;

	public void Play () {
		left = DefaultClip.length;
	}

	void Update () {
		if (left > 0 && (left -= Time.deltaTime) <= 0 && AnimationCompleted != null) {
			AnimationCompleted (this, DefaultClip);
		}
	}
}
