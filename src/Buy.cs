/*
 * Wires one button so that a click asks the ADManage singleton to start the rewarded-video
 * purchase.
 */
using UnityEngine;
using UnityEngine.UI;
public class Buy : MonoBehaviour
{
    public Button btnBuy;
    void Start()
    {
        btnBuy.onClick.AddListener(buySpeed);
    }
    void buySpeed()
    {
        ADManage.Instance.BuyTheGun();
    }
    void Update()
    {


    }
}
