/*
 * Creates a GameObject named after a weapon table entry at a local position and rotation, then
 * toggles it; toggling before creation does nothing.
 */
using UnityEngine;

public class UIShowWeaponModel : MonoBehaviour
{
	private GameObject weaponObject;

	public void OnlyCreateWeapon(WeaponTableData data, Vector3 position, Vector3 rotation)
	{
		weaponObject = new GameObject(data.CurrentData.weaponName);
		weaponObject.transform.localPosition = position;
		weaponObject.transform.localEulerAngles = rotation;
	}

	public void SetWeaponActive(bool isActive)
	{
		weaponObject?.SetActive(isActive);
	}
}
