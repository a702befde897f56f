/// <summary>
/// The Android channel binding: the player picks the channel on the login screen (ChannelLoginUI),
/// whose MelleVik button signs in as a tourist; other calls go to the SDK through BaseInfo.
/// </summary>
public class PacManMelleVikInfo : BaseInfo
{
	public PacManMelleVikInfo()
	{
		m_bTest = false;
		m_MultiChannel = true;
	}
}
