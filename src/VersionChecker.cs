/*
 * Returns the bundle version code by calling the static Java method getVersionCode.
 */
using UnityEngine;

public class VersionChecker : MonoBehaviour {

	static AndroidJavaClass javaClass;
	static bool initialized;

	static void Init(){
	}

	public static int GetBundleVersionCode()
	{
		if (!initialized) {
			Init();
		}

		return javaClass.CallStatic<int>("getVersionCode");
	}

}
