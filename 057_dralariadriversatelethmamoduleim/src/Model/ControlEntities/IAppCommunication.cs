using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;

namespace dralaria.driver.satel_ethma.module.impl.Model.ControlEntities;
/// <summary>
/// Two-way message exchange between this driver and the host application.
/// </summary>
internal interface IAppCommunication
{
	/// <summary>
	/// Metoda odczytu wiadomości msg od aplikacji.
	/// </summary>
	/// <param name="msg"></param>
	void ReadFromApplication(Msg msg);

	/// <summary>
	/// Metoda zapisu wiadomości do aplikacji.
	/// </summary>
	void WriteToApplication();
}
