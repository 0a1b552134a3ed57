using UnityEngine;

public class deleter : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Delete()
    {

        // Clears all save data at once. Any confirmation has to happen before this is called.
        Garvevik.SaveDataManager.DeleteAll();
    }
}
