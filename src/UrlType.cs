/// <summary>
/// Seven link kinds; none is 0, so a default value reads none.
/// </summary>
public enum UrlType{
	none,facebook,twitter,googleplay,apple,insta,showSocial
};
