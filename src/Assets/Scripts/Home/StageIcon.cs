/*
 * Fills one stage-select icon from the save data in GameData. An unlocked stage gets its title,
 * play and clear counts and a new marker; a locked stage gets placeholders. init runs on Start and
 * again from StageCtr after a stage is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;

namespace Home{
	public class StageIcon : MonoBehaviour {

		GameData gd;

		public string title=string.Empty;
		public string titleEn=string.Empty;

		public GameObject ob_new;
		public GameObject ob_question;
		public Text text_title;
		public Text text_playnum;
		public Text text_clearnum;
		public GameCtr.StageType stage;

		
		void Start () {
			gd = GameObject.Find ("GameData").GetComponent <GameData >();
			init ();
		}
		
		void Update () {
		}

		/// <summary>
		/// The new marker shows when an unlocked stage has never been played. Counts above 9999
		/// show as 9999, so 12000 plays reads 9999. A locked AORYU icon is hidden outright instead
		/// of showing ???.
		/// </summary>
		public void init(){
			if (gd.sd.stageUnlock [(int)stage]) {
				if (gd.sd.stagePlayNum [(int)stage] == 0) {
					ob_new.SetActive(true);
				} else {
					ob_new.SetActive(false);
				}
				
				ob_question.SetActive (false);

				int playnum=gd.sd.stagePlayNum[(int)stage];
				if(playnum>9999){
					playnum=9999;
				}
				int clearnum=gd.sd.stageClearNum[(int)stage];
				if(clearnum>9999){
					clearnum=9999;
				}

                if (!SaveData.english)
                {
                    text_title.text = title;
                    text_playnum.text = "ﾌﾟﾚｲ回数" + playnum;
                    text_clearnum.text = "ｸﾘｱ回数" + clearnum;
                } else
                {
                    text_title.text = titleEn;
                    text_playnum.text = "Play " + playnum;
                    text_clearnum.text = "Clear " + clearnum;
                }
			} else {
				if (stage == GameCtr.StageType.AORYU) {
					gameObject.SetActive (false );
					return ;
				}
				ob_new.SetActive (false);
				ob_question.SetActive (true);
				text_title.text="???";
				text_playnum.text="-----";
				text_clearnum.text="-----";
            }
		}
	}
}
