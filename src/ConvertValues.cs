using UnityEngine;

public class ConvertValues : MonoBehaviour
{

	private static ConvertValues _instance;

	/// <summary>
	/// Falls back to searching the scene the first time it is read before Awake. Awake keeps the
	/// first instance and destroys later duplicates.
	/// </summary>
	public static ConvertValues singletonInstance{
		get{
				if (_instance == null)
				{
					_instance = FindObjectOfType<ConvertValues>();
					DontDestroyOnLoad(_instance.gameObject);
				}
		return _instance;

		}
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else if (this != _instance)
			Destroy(this.gameObject);
	}

	private string strCurrency;
	private float numberOfBillions;

	public string strMoney = string.Empty;
	private float bankBill = 0f;
	private int bankNormalCoins = 0;
	private float bank1CompressedCoins;
	private string endValueToAdd;
	public string returnStr;

	private int maxCurrency = 1000000000;

	// bank bill can only reach maximum of 999, and it will convert to trillions after trillion cash reached
	// all converted numbers will be regulated by this bank bill

	public string UpdateWalletInfo(int smallValue, int numberOfBills)
	{
		// handle if too much cash, whilst not having enough billions. take from the cash and put into billion
		if (smallValue >= maxCurrency)
		{
			numberOfBills += 1;
			smallValue -= maxCurrency;
		}

		// handle if too much cash, if after take, total billiion >=1000 start convert into trillions
		if (numberOfBills >= 1 && numberOfBills <= 999)
		{
			strCurrency = "B";

			float billionFraction = ((float)smallValue/maxCurrency);
			bankBill = numberOfBills;

			// With a culture whose decimal separator isn't '.', the split gives one part and no
			// fraction is appended.
			var separatedValues = billionFraction.ToString("F3").Split(new char[] { '.' });
			if (separatedValues.Length >= 2) {
				endValueToAdd = "." + separatedValues[1];
			} else {
				endValueToAdd = "";
			}
		}
		if (numberOfBills >= 1000 && numberOfBills <= 999999)
		{
			strCurrency = "T";
			// For example, 2500 billions gives bankBill 2.5.
			bankBill = (numberOfBills / 1000f);
			endValueToAdd = "";
		}

		if (numberOfBills <= 0) {

			if(smallValue.ToString().Length <= 3)
				bank1CompressedCoins = smallValue;
			if(smallValue.ToString().Length >= 0 && smallValue.ToString().Length <= 3)
				strCurrency = string.Empty;
			if(smallValue.ToString().Length >= 4 && smallValue.ToString().Length <= 6){
				strCurrency = "K";
				bank1CompressedCoins  = smallValue/1000f;
			}
			if(smallValue.ToString().Length >= 7){
				strCurrency = "M";
				bank1CompressedCoins = smallValue/1000000f;
			}

			strMoney = bank1CompressedCoins.ToString();

			// The cut keeps the first 5 characters, so 12.349 shows as 12.34.
			if(strMoney.Length > 5){
				strMoney = strMoney.Substring(0,5);
			}

		}
		else {
			strMoney = string.Empty;
			strMoney += bankBill.ToString();
			strMoney += endValueToAdd;
		}

		if (strMoney.Length >= 5) {
			strMoney = strMoney.Substring(0,5);
		}

		strMoney += strCurrency;

		return strMoney;
	}




	public void AddWallet(int addValue)
	{
		bankNormalCoins += addValue;
	}

	public void DeductWallet(int cost)
	{
		bankNormalCoins -= cost;
		// With no billions left, the balance is clamped at 0 rather than going negative.
		if (bankNormalCoins <= 0)
		{
			if (numberOfBillions >= 1)
			{
				bankNormalCoins += cost*2;
				numberOfBillions -= 1;
			}
			else
			{
				bankNormalCoins = 0;
			}
		}
	}
}
