/*
 * Adds three effect components to new objects after the boot and samples them, with the logo's
 * motion, at set times. Counted from the start: blink turns off by 0.3 s, is back on by 0.5 s and
 * off again by 2.1 s. The swing reaches 15 at 0.8 s, nears 0 at 1.6 s and is at 15 again at 2.4 s,
 * while the pulse goes up to about 1.1 and back to 1.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : Play {
	[Fact]
	public void EffectsAnimateTheirObjects () {
		Boot ();
		Host.RunFor (1.6f);
		Transform logo = Find ("logo").transform;
		MeshRenderer blinking = new GameObject ("blinking", typeof (MeshRenderer), typeof (blink)).GetComponent<MeshRenderer> ();
		Transform swing = new GameObject ("swing", typeof (rotateEffect1)).transform;
		Transform pulse = new GameObject ("pulse", typeof (scaleupAndDown)).transform;
		Engine.Frame ();
		Host.RunFor (0.3f);
		Assert.False (blinking.enabled);
		Host.RunFor (0.2f);
		Assert.True (blinking.enabled);
		Host.RunFor (0.3f);
		Assert.Equal (15f, swing.eulerAngles.z, 0);
		Assert.Equal (1.11f, pulse.localScale.x, 1);
		Assert.Equal (1.1f, pulse.localScale.y, 1);
		Assert.InRange (logo.localPosition.x, 0.25f, 0.3f);
		Host.RunFor (0.8f);
		Assert.InRange (swing.eulerAngles.z, 0, 0.5f);
		Assert.InRange (pulse.localScale.x, 1, 1.01f);
		Assert.InRange (logo.localPosition.x, 0.073f, 0.15f);
		Host.RunFor (0.5f);
		Assert.False (blinking.enabled);
		Host.RunFor (0.3f);
		Assert.Equal (15f, swing.eulerAngles.z, 0);
	}
}
