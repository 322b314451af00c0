/*
 * Event character data: which event it is, a villager variant and a weak icon.
 */
namespace Game {
//イベントキャラ (商人・神父・村人・妖精)
public class EventChara : CharacterCtr {

	public enum Type {
		MERCHANT,
		PRIEST,
		VILLAGER,
		FAIRY
	}
	public enum VillagerType {
		MAN,
		GIRL
	}
	public Type type;
	public VillagerType villagerType;
	public WeakIcon weakIcon;
}
}
