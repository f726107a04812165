using UnityEngine;

public class newcar : MonoBehaviour {
public GameObject[] cararray;
	/// <summary>
	/// Static flags are set by button scripts such as prevscript and consumed in Update; each flag
	/// is cleared only when the move actually happens.
	/// </summary>
	public static bool prev;
	public static bool next=false;
	public static int car;
	public int testvariable;
	// Use this for initialization
	void Start () {

	for(int i=0;i<cararray.Length;i++)
		{
		if(car==i)
		{
		NGUITools.SetActive(cararray[i],true);
		}
		else
		{
		NGUITools.SetActive(cararray[i],false);
		}
		}
}
	
	// Update is called once per frame
	void Update () {
	int i =0;

	// At the last index a pending next flag is left set, so it fires later if car moves back below
	// the end.
	if(next && car<cararray.Length-1)
		{
			next=false;
			car++;
		i=0;
		for(;i<cararray.Length;i++)
		{
			if(car==i)
			{
			NGUITools.SetActive(cararray[i],true);
			}
			else
			{
			NGUITools.SetActive(cararray[i],false);
			}
			}
			}
	// At index 0 a pending prev flag stays true in the same way.
	if(prev && car!=0)
	{
		prev=false;
		car--;
		i=0;
		for(;i<cararray.Length;i++)
		{
			if(car==i)
			{
			NGUITools.SetActive(cararray[i],true);
			}
			else
			{
			NGUITools.SetActive(cararray[i],false);
			}
			}
			}
	
	
	// The selection is written every frame, so "SelectedCar" always matches the static index.
	PlayerPrefs.SetInt("SelectedCar",car);
	}
	
	}
