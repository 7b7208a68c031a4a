using UnityEngine;

public class UITopMenuObject : MonoBehaviour
{
	public void PlayAnim(bool isIn)
	{
		animation.Play(isIn ? "UITopIn" : "UITopOut");
	}
}

public class BlackAnimFadeInOutControl : MonoBehaviour
{
	public void PlayAnim(bool isIn)
	{
		animation.Play(isIn ? "BlackFadeIn" : "BlackFadeOut");
	}
}

// The renderer reads the two flags to blur the scene and to frame the weapon store.
public class ShowCameraControl : MonoBehaviour
{
	public bool isBlurLookScene;
	public bool isWeaponStore;

	public void StartLookScence()
	{
		animation.Play("LookScene");
	}

	public void BlurLookScene(bool isBlur)
	{
		isBlurLookScene = isBlur;
	}

	public void SetWeaponStore(bool isStore)
	{
		isWeaponStore = isStore;
	}
}
