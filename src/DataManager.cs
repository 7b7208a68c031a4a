/*
 * Maps a weapon package name to its model name from a text table, and tells whether an asset can
 * be loaded from Resources.
 */
using System.Linq;
using UnityEngine;

public class WeaponTableData
{
	public class WeaponData
	{
		public string weaponName;
	}

	public WeaponData CurrentData = new WeaponData();
}

public static class DataManager
{
	// Resources/WeaponTable.txt holds a line a package: package,modelAsset
	private static readonly string[] weaponTable = (Resources.Load("WeaponTable") as TextAsset).text.Split('\n');

	public static WeaponTableData GetWeaponTableData(string packageName)
	{
		// The trailing comma stops a package name from matching a longer one it prefixes; with no
		// match, First throws.
		string line = weaponTable.First(l => l.StartsWith(packageName + ","));
		WeaponTableData data = new WeaponTableData();
		// Trim drops the carriage return left on CRLF lines: pkg,Model\r gives Model.
		data.CurrentData.weaponName = line.Split(',')[1].Trim();
		return data;
	}
}

public class AssetManager : SingletonDontDestoryUnity<AssetManager>
{
	public bool IsCanLoadAsset(string assetName)
	{
		return Resources.Load(assetName) != null;
	}
}
