/// <summary>
/// Eight lift styles numbered 0 to 7; Pull is the default value.
/// </summary>
public enum liftStyles {
	Pull,dumbellpress,benchpress,squat,bicepcurl,deadlift,row,jerk
};
