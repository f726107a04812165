using UnityEngine;

public class newcar : MonoBehaviour {
public GameObject[] cararray;
	/// <summary>
	/// Static flags are set by button scripts such as prevscript and consumed in Update; both are
	/// cleared each Update, so a press at either end is dropped.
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
	next=false;
	prev=false;
	
	// The selection is written every frame, so "SelectedCar" always matches the static index.
	PlayerPrefs.SetInt("SelectedCar",car);
	}
	
	}
