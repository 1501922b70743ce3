/*
 * Builds the Android-backed game-center client, passing the id, key and secret through unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BelvoNia
{
	public class BelvoNiaFactory
	{
		public BelvoNiaFactory ()
		{
		}

		public static IMzGameCenterClient BuildGameCenterClient(string id, string key, string secret)
		{
			return new MzGameCenterClient (id, key, secret);
		}
	}
}
