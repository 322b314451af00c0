/*
 * Shows a background texture chosen from the player's stage progress. The renderer is hidden at
 * Start and revealed once the texture is set on the first Update, because the setup runs lazily
 * there rather than in Start.
 */
using UnityEngine;

using Home;

namespace Home{
	public class BackCtr : MonoBehaviour {

		GameData gd;
		MyWork w;

		public Renderer renderer;
		public Texture[] texs;

		bool initOK;

		void Start () {
			renderer.enabled = false;
		}
		
		void Update () {
			init ();
		}

		void init(){
			if (initOK) {
				return;
			}
			
			initOK = true;

			gd = GameObject.Find("GameData").GetComponent<GameData>();
			w = gameObject.AddComponent<MyWork> ();

			int num = 0;
			// Scans downward for the highest unlocked index, stopping at 1. Example: length 5 with
			// index 2 highest unlocked and four textures gives num 2, which shows texs[1]. If the
			// final index is unlocked, the choice is random instead.
			for(int i = gd.sd.stageUnlock.Length - 1 ; i >= 1 ; i--){
				if(gd.sd.stageUnlock[i]){
					if(i == gd.sd.stageUnlock.Length - 1){
						num = w.random(texs.Length) + 1;
					}else{
						num = i;
					}

					// This clamp can replace the random pick too.
					if(i >= texs.Length){
						num = texs.Length - 1;
					}
					break;
				}
			}

			renderer.material.mainTexture = texs[num - 1];
			
			renderer.enabled = true;
		}
	}
}
