/// <summary>
/// Holds the build's cobrand, one of four values, defaulting to none.
/// </summary>
public class WebManager : CustomUnitySingletonPersistent<WebManager> {

	public enum Cobrands {
		none,
		fog,
		myPlayYard,
		y8
	}

	//The build's cobrand
	public Cobrands cobrand = Cobrands.none;
}
