/*
 * Moves the main camera among anchor transforms, one per named view, and keeps the chosen view's
 * name in the player's save data. Start first detaches the listed transforms from this hierarchy,
 * then restores the saved view by mapping its name to an index. Each switch reparents the camera
 * to that anchor, calls Reset on it, and leaves only the matching reference object active.
 */
using UnityEngine;

public class MnMainCam : Singleton<MnMainCam>
{
    public Transform mainCamObject;
    public Transform mirrorCamObject;

	public float lerpTime = 1f;
	/// <summary>
	/// The index order must match points and refGameObjects, because ChangeCam writes
	/// camNames[curCam] back to the save data.
	/// </summary>
	string[] camNames = { "Outer", "Fly", "Inner", "Front", "Top" };

    public Transform[] points;
    public Transform[] unparent;
    public GameObject[] refGameObjects;

    int curCam;

    void Start()
    {
        UnParent();
        StartDelay();
    }

    Coroutine lastCoroutine;

    void StartDelay()
    {
        temp = new GameObject();
        temp.transform.parent = transform;
		ChangeCam(CamNo(MnPlayer.ins.savePlayer.cam));
    }

    public void SetTarget(Transform target)
    {
        transform.SetParent( target );
        transform.Reset();
        gameObject.SetActive( true );
    }

    void UnParent()
    {
        for (int i = 0; i < unparent.Length; i++)
        {
            unparent[i].SetParent(null);
        }
    }

	public void ChangeCam(int nextCam)
    {
        SnapCam(nextCam);
		curCam = nextCam;
		MnPlayer.ins.savePlayer.cam = camNames[curCam];
    }

	GameObject temp;
	public int NextCam()
	{
		int nextCam = curCam + 1;
        // With five points, curCam 4 wraps back to 0.
        if (nextCam == points.Length)
			nextCam = 0;
		return nextCam;
	}
	void SnapCam(int nextCam)
	{
        mainCamObject.parent = points[nextCam];
        mainCamObject.transform.Reset();

		for (int i = 0; i < refGameObjects.Length; i++)
        {
			if (refGameObjects[i] != null)
	            refGameObjects[i].SetActive(false);
        }

		if (refGameObjects[nextCam] != null)
            refGameObjects[nextCam].SetActive(true);
	}

	int CamNo(string camName)
	{
		int no;
		switch(camName){
		case "Outer":
            no = 0;
			break;
        case "Fly":
            no = 1;
            break;
		case "Inner":
            no = 2;
			break;
		case "Front":
            no = 3;
			break;
		case "Top":
			no = 4;
			break;
        // Unknown or null names fall back to index 2, Inner.
        default:
            no = 2;
            break;
		}
		return no;
	}

}
