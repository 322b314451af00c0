/*
 * Plays music on a looping AudioSource and effects on a second one; init adds both sources and
 * must run first. Effect clips are loaded ahead into three sets: numbered effects, system effects
 * and numbered groups. They are played by index, and an index out of range or without a clip is
 * skipped.
 */
using UnityEngine;
using System.Collections.Generic;

//BGMと効果音
public class MySound : MonoBehaviour {

	AudioSource source_bgm;
	AudioSource source_se;
	string bgm_path = string.Empty;

	//番号で鳴らす効果音
	AudioClip[] ses = new AudioClip[0];
	//システム音(ok,select,cancel)
	AudioClip[] ses2 = new AudioClip[0];
	//グループごとの効果音
	Dictionary<int, AudioClip[]> groups = new Dictionary<int, AudioClip[]>();

	public void init(){
		// Only the music source loops; effects use PlayOneShot on the other source.
		source_bgm = gameObject.AddComponent<AudioSource> ();
		source_bgm.loop = true;
		source_se = gameObject.AddComponent<AudioSource> ();
	}

	//空の名前やフォルダだけのパスは鳴らさない
	AudioClip[] load(string prefix, string[] paths){
		AudioClip[] clips = new AudioClip[paths.Length];
		for (int i = 0; i < paths.Length; i++) {
			string path = prefix + paths [i];
			// The slot stays null, so play skips that index while the other clips keep their
			// positions.
			if (string.IsNullOrEmpty (paths [i]) || path.EndsWith ("/")) {
				continue;
			}
			clips [i] = Resources.Load<AudioClip> (path);
		}
		return clips;
	}

	void play(AudioClip[] clips, int id){
		if (clips != null && id >= 0 && id < clips.Length && clips [id] != null) {
			source_se.PlayOneShot (clips [id]);
		}
	}

	public void seLoad(string[] paths){
		ses = load (string.Empty, paths);
	}

	public void seLoad2(string[] names){
		ses2 = load ("sound/se/system/", names);
	}

	public void groupSeLoad(int group, string[] paths){
		groups [group] = load (string.Empty, paths);
	}

	public void se(int id){
		play (ses, id);
	}

	public void se2(int id){
		play (ses2, id);
	}

	public void groupSePlay(int group, int index){
		AudioClip[] clips;
		// An unknown group leaves clips null, which play ignores.
		groups.TryGetValue (group, out clips);
		play (clips, index);
	}

	public void se(string path){
		AudioClip clip = Resources.Load<AudioClip> (path);
		if (clip != null) {
			source_se.PlayOneShot (clip);
		}
	}

	//同じ曲が鳴っていれば最初からにしない
	public void bgm(string path){
		if (bgm_path == path && source_bgm.isPlaying) {
			return;
		}
		bgm_path = path;
		source_bgm.clip = Resources.Load<AudioClip> (path);
		source_bgm.Play ();
	}

	public void bgmStop(){
		source_bgm.Stop ();
	}

	public void setVolumeBgm(float v){
		source_bgm.volume = v;
	}

	public void setVolumeSe(float v){
		source_se.volume = v;
	}
}
