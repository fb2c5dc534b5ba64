using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The money counter on the "UI" object.
/// </summary>
public class Menu : MonoBehaviour {
	public Text moneyText;

	public void UpdateMoneyCounter(int totalMoney){
		moneyText.text = totalMoney.ToString();
	}
}
