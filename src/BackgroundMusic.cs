/*
 * Switches an attached AudioSource between two clips each frame, depending on whether an object
 * named "TestDrive(Clone)" exists in the scene.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {

    private AudioSource source;
    public AudioClip[] _Clip;


    private GameObject testDrive;

    // Use this for initialization
    public void Start () {
        source = GetComponent<AudioSource>();
        testDrive = GameObject.Find("TestDrive(Clone)");
    }
	
	// Update is called once per frame
	void Update () {
        // The lookup repeats every frame until found, so a test-drive object spawned after Start
        // is still detected.
        if (testDrive == null)
        {
            testDrive = GameObject.Find("TestDrive(Clone)");
        }
        // Checking the current clip's name keeps Play from restarting the clip on every frame once
        // it is already set.
        if (source != null && testDrive == null && source.clip.name != "Skeleton Waltz loop")
        {
            source.clip = _Clip[0];
            source.Play();
        } else if(testDrive!=null && source.clip.name != "testDrive")
        {
            // _Clip[1] plays while the test-drive object exists.
            source.clip = _Clip[1];
            Debug.Log("source :" + source.clip.name);
            source.Play();
        }

    }
}
