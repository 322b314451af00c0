/*
 * Runs the home screen shop. Tapping a ShopLine opens a confirm dialog to buy an upgrade with meat
 * or one medal, a password field grants meat or medals once per password, and a character speech
 * line cycles through hints. The scene field is a small state machine, 0 idle and 1 waiting on the
 * dialog, which Update polls each frame through loopExchange. Purchases update the SaveData
 * counters and flags on GameData, save at once, and refresh the matching ShopLine.
 */
using UnityEngine;

namespace Home
{
	public class ShopCtr : MonoBehaviour 
	{
		private GameData gd;
		public ShopLine[] lines;
		public Canvas canvas;
		public UnityEngine.UI.InputField text_pass;
		private InfoWindow info;
		/// <summary>
		/// 0 means no dialog is open; 1 means info holds the buy confirmation being polled.
		/// </summary>
		private int scene = 0;
		private ShopLine.Type type;
		private PasswordShopLib lib_pass;
		public UnityEngine.UI.Text text_shiro;
		private int shiro_index = 0;
		private string[] shiro_text = {
			"シロだよ。",
			"ﾒﾀﾞﾙか肉でいいものと交換するよ。",
			"暗号を知っていたら肉かメダルをﾌﾟﾚｾﾞﾝﾄ。",
			"暗号はAORYUのゲームで入手できるよ。",
			"このゲーム内にもいくつかあるらしいよ。",
		};
		private string[] shiro_textEn = {
			"I am Shiro.",
			"I give you rare item if you have Medal or Meat.",
			"I give you Medal or Meat if You know password.",
			"You can get password by QUALARIA's game.",
			"You can find it in this game.",
		};
		private float shiro_time = 5;
		/// <summary>
		/// Starting far above shiro_time makes the first Update show a line at once; after that the
		/// text changes every 5 seconds.
		/// </summary>
		private float shiro_c = 99999;
		
		
		void Start() 
		{
			canvas = GameObject.Find("CanvasHome").GetComponent<Canvas>();
			gd = GameObject.Find("GameData").GetComponent<GameData>();
			lib_pass = new PasswordShopLib();
		}
		
		
		void Update() 
		{
			loopShiro();
			loopExchange();
		}

		public void button_line(int type)
		{
			if(scene != 0)
			{
				return;
			}

			// The int button argument is both the ShopLine.Type value and the index into the
			// SaveData shop arrays.
			this.type = (ShopLine.Type)type;
			int index = type;
			int max = SaveData.shopBuyNumMax[index];
			// Stock left is max minus bought; at zero or below the tap only plays the cancel sound
			// and no dialog opens.
			if(max - gd.sd.shopBuyNum[index] <= 0)	//売り切れ？
			{
				gd.seCancel();
				return;
			}

			gd.seSelect();

			if(!SaveData.english)
			{
				info = Home.makeInfo("肉x" + SaveData.shopBuyMeat[index] + "か、メダル１枚と交換できます。交換しますか？"
				                     , "肉で交換する", "メダルで交換する", null, canvas, gd);
			}
			else
			{
				info = Home.makeInfo("You can exchange this for " + SaveData.shopBuyMeat[index] + " Meat or 1 Medal."
				                     , "By Meat", "By Medal", null, canvas, gd);
			}
			scene = 1;
		}
		
		public void button_back()
		{
			gd.seCancel();
			Destroy(this.gameObject);
		}

		void loopExchange()
		{
			if(scene != 1)
			{
				return;
			}

			int b = info.getTapButton();
			if(b > 0)	//ボタンを押した？
			{
				// Button 1 is the meat option and any other button number is the medal option,
				// matching the order of the labels passed to makeInfo.
				if(b == 1)
				{
					exchange(false, true);
				}
				else
				{
					exchange(true, false);
				}

				scene = 0;
				info.end();
			}
			
			if(info.isCancel())
			{
				scene = 0;
				info.end();
			}
		}

		private void exchange(bool medal, bool meat)
		{
			//メダルがあるかチェック
			if(medal && gd.sd.medal < 1)
			{
				gd.seSelect();
				if(!SaveData.english)
				{
					Home.makeInfo("メダルがありません！", null, null, null, canvas, gd);
				}
				else
				{
					Home.makeInfo("You don't have Medal!", null, null, null, canvas, gd);
				}
				return;
			}

			// Despite its name, index holds the meat price of the current item.
			int index = SaveData.shopBuyMeat[(int)type];
			if(meat && gd.getMeatNum() < index)
			{
				gd.seSelect();
				if(!SaveData.english)
				{
					Home.makeInfo("肉が足りません！", null, null, null, canvas, gd);
				}
				else
				{
					Home.makeInfo("You don't have Meat!", null, null, null, canvas, gd);
				}
				return;
			}

			//交換
			int ix = (int)type;
			// The bought count rises before the item effect is applied; MEAT_BOX_UP adds 24 per
			// purchase and MEAT_UP adds 1.
			gd.sd.shopBuyNum[ix] += 1;
			if(medal)
			{
				gd.useMedal(1);
			}
			else
			{
				gd.useMeat(index);
			}
			if(type == ShopLine.Type.COMBO)
			{
				gd.sd.combo = true;
			}
			else if(type == ShopLine.Type.ULTRACOMBO)
			{
				gd.sd.comboUltra = true;
			}
			else if(type == ShopLine.Type.MEAT_UP)
			{
				gd.sd.sleepMeat_num += 1;
			}
			else if(type == ShopLine.Type.MEAT_BOX_UP)
			{
				gd.sd.sleepMeat_box += 24;
			}
			else if(type == ShopLine.Type.SYURA)
			{
				gd.sd.syura = true;
			}

			// After saving, the matching ShopLine is refreshed; lines is offset by one because
			// Type starts with NONE, so COMBO (1) refreshes lines[0].
			gd.save();
			gd.s.se("sound/se/game/merchant_buy");

			//表記更新
			lines[(int)type-1].up();
		}
		
		void loopShiro()
		{
			shiro_c += Time.deltaTime;
			if(shiro_c >= shiro_time)
			{
				shiro_c = 0;
				setShiroText();
			}
		}

		private void setShiroText()
		{
			if(!SaveData.english)
			{
				text_shiro.text = shiro_text[shiro_index];
			}
			else
			{
				text_shiro.text = shiro_textEn[shiro_index];
			}
			++shiro_index;
			// Wraps by the Japanese array length, which equals the English one at 5 entries.
			if(shiro_index >= shiro_text.Length)
			{
				shiro_index = 0;
			}
		}

		public void button_shiro()
		{
			gd.seSelect();
			setShiroText();
			// Tapping restarts the 5 second timer so the new line stays up for its full time.
			shiro_c = 0;
		}

		public void button_ok()
		{
			string str = text_pass.text;
			int index = lib_pass.check(str, SaveData.english);
			// check returns a positive index for a known password; 0 or below counts as wrong.
			if(index <= 0)
			{
				gd.s.se("sound/se/Home/incorrect");
				if(!SaveData.english)
				{
					Home.makeInfo("残念。その暗号は違います…。", null, null, null, canvas, gd);
				}
				else
				{
					Home.makeInfo("That's too bad.", null, null, null, canvas, gd);
				}
				return;
			}
			//既に交換済み？
			if(gd.sd.passwordShop[index])
			{
				gd.seSelect();
				if(!SaveData.english)
				{
					Home.makeInfo("その暗号は交換済みです。", null, null, null, canvas, gd);
				}
				else
				{
					Home.makeInfo("The password was exchanged.", null, null, null, canvas, gd);
				}
				return;
			}
			gd.s.se("sound/se/Home/correct");
			// passwordShop is set before the reward is given, so each index pays out only once.
			gd.sd.passwordShop[index] = true;

			string rare = lib_pass.getS(index, PasswordShopLib.Para.RARE);
			int meat = 0;
			int medal = 0;
			// Rarity S gives one medal, and A to G give meat from 500 down to 10; any other value
			// leaves both at zero, so the password is marked used with no reward message.
			if(rare.Equals("S"))
			{
				medal = 1;
			}
			else if(rare.Equals("A"))
			{
				meat = 500;
			}
			else if(rare.Equals("B"))
			{
				meat = 350;
			}
			else if(rare.Equals("C"))
			{
				meat = 200;
			}
			else if(rare.Equals("D"))
			{
				meat = 150;
			}
			else if(rare.Equals("E"))
			{
				meat = 100;
			}
			else if(rare.Equals("F"))
			{
				meat = 50;
			}
			else if(rare.Equals("G"))
			{
				meat = 10;
			}

			if(meat > 0) //肉の暗号の場合、
			{
				if(!SaveData.english)
				{
					Home.makeInfo("肉x" + meat + "をプレゼント！", null, null, null, canvas, gd);
				}
				else
				{
					Home.makeInfo("Give you " + meat + " Meat!", null, null, null, canvas, gd);
				}
				gd.addMeat(meat);
			}
			else if(medal > 0) //メダルの暗号の場合、
			{
				if(!SaveData.english)
				{
					Home.makeInfo("メダルx" + medal + "をプレゼント！", null, null, null, canvas, gd);
				}
				else
				{
					Home.makeInfo("Give you " + medal + " Medal!", null, null, null, canvas, gd);
				}
				gd.addMedal(medal);
			}

			gd.save();
		}
	}
}
