/// <summary>
/// Pairs a user picture name with a character name, both empty by default.
/// </summary>
public class CharacterInfoData
{
	public string mUserPicName = string.Empty;
	public string mCharName = string.Empty;
}
