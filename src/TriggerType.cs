//How a weapon fires while the trigger is held
public enum TriggerType {
	SemiAuto, Auto
};
