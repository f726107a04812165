/*
 * Clicking this object sets the static flag newcar.next to true.
 */
using UnityEngine;

public class NextCar : MonoBehaviour {

    private UISprite my_sprite;

    // Use this for initialization

    void Start()
    {
    }

    void OnClick()
    {
        newcar.next = true;
    }



}
