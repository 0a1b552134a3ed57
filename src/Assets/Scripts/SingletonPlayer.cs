using UnityEngine;

public class SingletonPlayer : MonoBehaviour
{
    public static Transform self = null;

	/// <summary>
	/// The last Awake wins: each new player replaces self and resets PlayerStatus.
	/// </summary>
	void Awake ()
	{
		self = transform;
        AssemblyCSharp.PlayerStatus.Reset();
	}

	public static void SetWire(bool f)
	{	
	}

    // Update is called once per frame
    void Update()
    {

    }
}
