/*
 * Shows one shop item in the current language with its remaining stock and meat price; ShopCtr
 * calls up again after each purchase.
 */
using UnityEngine;

namespace Home
{
	public class ShopLine : MonoBehaviour 
	{
		private GameData gd;
		public UnityEngine.UI.Text text_name;
		public UnityEngine.UI.Text text_description;
		public UnityEngine.UI.Text text_stock;
		public UnityEngine.UI.Text text_meat;
		public GameObject ob_soldout;
		public string name = string.Empty;
		public string nameEn = string.Empty;
		public string description = string.Empty;
		public string descriptionEn = string.Empty;
		public enum Type
		{
			NONE = 0,
			COMBO,
			ULTRACOMBO,
			MEAT_UP,
			MEAT_BOX_UP,
			SYURA,
		};
		public Type type;

		/// <summary>
		/// Set to false once the item sells out; the shown code never sets it back.
		/// </summary>
		public bool on = true;
		
		
		void Start() 
		{
			gd = GameObject.Find("GameData").GetComponent<GameData>();

			up();
		}
		
		void Update() 
		{
		}

		public void up()
		{
			if(!SaveData.english)
			{
				text_name.text = name;
				text_description.text = description;
				text_stock.text = "在庫" + (SaveData.shopBuyNumMax[(int)type] - gd.sd.shopBuyNum[(int)type]);
			}
			else
			{
				text_name.text = nameEn;
				text_description.text = descriptionEn;
				text_stock.text = "Stock " + (SaveData.shopBuyNumMax[(int)type] - gd.sd.shopBuyNum[(int)type]);
			}
			text_meat.text = "x" + SaveData.shopBuyMeat[(int)type];

			// Stock is shopBuyNumMax minus shopBuyNum for this type: with a max of 3 and 3 bought
			// it shows 0 and turns on the sold-out marker.
			if(SaveData.shopBuyNumMax[(int)type] - gd.sd.shopBuyNum[(int)type] <= 0)
			{
				ob_soldout.SetActive(true);
				on = false;
			}
		}
	}
}
