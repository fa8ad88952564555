using System;
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.Asset;

namespace CoreSystem.Asset
{
	[System.Serializable]
	public struct AssetAssemblyInfo
	{
		public string name;
		public byte[] bytes;

		public AssetAssemblyInfo(string name, byte[] bytes)
		{
			this.name = name;
			this.bytes = bytes;
		}
	}
}
