// Stand-in for the ELAN local-notifications plugin: only the type of GameController's unused
// `notification` field. Declared, nothing more.
public class ELANNotification { }
