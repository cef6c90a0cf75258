/*
 * Exposes parameterless and bool-taking public methods that Unity UI events can call to change
 * touch-control settings through the static ETCInput API. Some methods set a D-pad's axis count to
 * two or four, and others switch a pair of controls on or off together. Control names are not
 * written in plain text: each call gets its name from CipherStrings.Decrypt at run time, then
 * passes it to ETCInput. The class has no fields, so no state is shared between calls.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Derives from MonoBehaviour so it can sit on a scene object and a UI button or toggle can target
/// its public methods.
/// </summary>
public class DPadParameterUI : MonoBehaviour
{
	/// <summary>
	/// Takes no argument because the axis count is fixed, so a plain button click can call it.
	/// </summary>
	public void SetDPadTwoAxes1()
	{
		ETCInput.SetDPadAxisCount(CipherStrings.Decrypt("h+Y6Jt7GQQ7hGJcxOai36ox6JnQah0bmLXGP8HnLSw86EN5svLX0eThIMS7a5WtZgMVuUIQeFpEKGKZKB29VXRxc4ddHwWYEHmApbvxOESnPpe6JEAxgtJo9zd9Ilm60Brr6bVEVcL4yd6bjEPbLC0geLTTNy9IEASjHqjBCDBA=", true), ETCBase.DPadAxisCount.TwoAxis);
	}
	/// <summary>
	/// The single isEnabled value goes to both controls, so the pair stays in step: true turns both
	/// on and false turns both off.
	/// </summary>
	public void SetAxisPair1(bool isEnabled)
	{
		ETCInput.SetControlActivated(CipherStrings.Decrypt("RcVLkd6CqTHPL84VkhjGR4ttkEZ2zwhkQrR1g30s0BMpQ7l3N6/CuJ1WaGz7NOoLmd7mWGnom9MFSs45fin0J/JAXH42Zyw1QXo/ns6BVwu+M1LdKmrOgRmlsMpN01ytntVnYC5faf1bZiFTSIgv5dEDC4c0doBHajaMSZGUgsQ=", true), isEnabled);
		ETCInput.SetControlActivated(CipherStrings.Decrypt("iu0+HI+QKBc7eXF8hWprqGOlUuTPVxhi3QkHbnn+DxSMW55yK7bMkkkHn3TEM+Exyvc5vuIVMa8cRYyCr4P5wjsMPoDNriS98Ti/wKfhnxcD/sMaOKfjPyPfg22iLCBel8VZ+S5l1/V2DfW/mYA4GlJgpS70hjEoXQX6bBfhbJ8=", true), isEnabled);
	}
	/// <summary>
	/// Works like SetAxisPair1 but acts on a different pair of encrypted control names.
	/// </summary>
	public void SetAxisPair2(bool isEnabled)
	{
		ETCInput.SetControlActivated(CipherStrings.Decrypt("EmlD6qSgh/Dp6aFSn4h082/QAqgXM/VOpinNk/YscN1EH9UoqDWsLiw3lpM5RxU4xucMDLmvDMC/6u6yZBPHGRXbQo/YzLrbbR5MX2DSsDxiKkqtPXX/XqFleOZOYNC9SHuB5ku/+6+Fjw4kBYQhgZRSANCBnL0kpq7WXsZPu74=", true), isEnabled);
		ETCInput.SetControlActivated(CipherStrings.Decrypt("eckX1Xs4g/SgbZIog/KUtqxNqZliZtgxEvFgSdXHWX9DY0J+yZGYfv7tIqrdDv3i+NHzGuAt/reza8nTuYsCBp4PmZFy6dFC9FBR8aVHRPKb+UwoxUlUDZuE1gpnRM8Y7ZgHyOLWCkMbdHWDj4IqLDDG2YJojVvgIAYi2BBgtAo=", true), isEnabled);
	}
	/// <summary>
	/// Same two-axis setting as SetDPadTwoAxes1, applied to the control named by a different
	/// ciphertext.
	/// </summary>
	public void SetDPadTwoAxes2()
	{
		ETCInput.SetDPadAxisCount(CipherStrings.Decrypt("h+Y5Jt4GQQ4hGJcxOai65ox4JnQah5bmLXGP3HnLSw53EN3svLX5eThIMS2a5WtZgMVuUIQeFpEKGKZKB86VXRxc1ddHwWYEHmApbvxOESnPpe1JEAxgtJo7zd2Ilm12Brr2bVEVcL7yd6bjEPbLC3geLTTNy2IEASjHqjBCDBA=", true), ETCBase.DPadAxisCount.TwoAxis);
	}
	public void SetDPadTwoAxes3()
	{
		ETCInput.SetDPadAxisCount(CipherStrings.Decrypt("VRenL63YtHu1F6KUVJjIrf9xfpUDcmFFcJ86LXuU7WHHN4yweJbxMa3S+dn6EXsctaZrfhSte6EdNXjT0TP/XRWT3vXBf7I2YUcJGQGeEX9TUS28JP3oGEdogdodhtoBT0RQHNKVC8oeruE+fPraoTbduHr0gvHg/d1UCwwUOLQ=", true), ETCBase.DPadAxisCount.TwoAxis);
	}
	/// <summary>
	/// Sets FourAxis instead of TwoAxis for the named D-pad.
	/// </summary>
	public void SetDPadFourAxes1()
	{
		ETCInput.SetDPadAxisCount(CipherStrings.Decrypt("WFN/HhnLSOS8qVI0AetUzH/vpRO5iW1fxks9p3wRlXGjwKgmPg0BOgKylN15S3ixoSuA7zKNeh5Kl3ok56wTtkvAwoRhOz4E0tcuHKVhd8MlwRtfNxDv6SwWQdvoM1Ly09CV86wOPMU/heOOQRPEr1vPUAIW7vMip9fSQzCOlwE=", true), ETCBase.DPadAxisCount.FourAxis);
	}
	public void SetDPadFourAxes2()
	{
		ETCInput.SetDPadAxisCount(CipherStrings.Decrypt("gqCOjfsCKUpODMD42Vrm7+N/dMYrBCpl6uaNMG/DD6jMEjFdm1c/871X3/FJSWrpeYvynzlNFnmCjHYOcVyCKq75soa7Rai8vIblXrBqjkMVCTkt3c8oHF/Gz6qzNwMCC1qZ5VYT+F+00wdPPZpU27I6mEv/ZcIBe01iAdpMnHg=", true), ETCBase.DPadAxisCount.FourAxis);
	}
	/// <summary>
	/// Same pattern as SetAxisPair1: one toggle value drives two controls.
	/// </summary>
	public void SetAxisPair3(bool isEnabled)
	{
		ETCInput.SetControlActivated(CipherStrings.Decrypt("RcVLkd7CqTHPL77VkhjGR4ttkEZ8zwhkQrR1g17s7BMpQ0l0N4/CuJ4WaGz4NOoLmd3mWGnom5MFSs33fin6J/JAXH48Zyw0QXo/ns5BVwu+M4LdKmrOgRmlsMpN77ytntVnYC5faf8bZiFTSIgv0dEDC4c2doBHajaMSZGUgsQ=", true), isEnabled);
		ETCInput.SetControlActivated(CipherStrings.Decrypt("iu7+HI+QKBc6eXF4hWprqGOlUuTPVxhi4QkHbnn+DxSMW34yK7bMkkkHn6TEM+Exyvc2vuIVMa1cRYyCr3P1wjsMPoDNriS57Ti/wKfhnxcD/sMaOKfjPyPfg58iLCBel4VZ+S5l6/V6DfW/mYA7GlJgpS16hjEoXQX8bBfhbJ0=", true), isEnabled);
	}
	/// <summary>
	/// Two-axis setting for the control named by this ciphertext.
	/// </summary>
	public void SetDPadTwoAxes4()
	{
		ETCInput.SetDPadAxisCount(CipherStrings.Decrypt("VRenL08YtHu0F4KUVJjIrf8xfpUDcmFFcJ86LXuU3WHHN2yweJbxMa2S+dn0EXsctaZrfhSte5EdNXjT2TP/XRWT6vXBf5I6YUcJGQGeEX8TUS78JP3oGEdogdodhtoBT3RQHNKVC7oeruE+fPraoTbduHr6gvHg/d7UCwwUOLQ=", true), ETCBase.DPadAxisCount.TwoAxis);
	}
	/// <summary>
	/// Both controls receive the same flag, so they are never left in opposite states by this
	/// method.
	/// </summary>
	public void SetAxisPair4(bool isEnabled)
	{
		ETCInput.SetControlActivated(CipherStrings.Decrypt("EmlD1qSgh/Dp2aFSn0h562/QAqgXM/VOpinNk/YscN1EH4UoqDWsLiw8lpM5RxU3xucMDLmvDMC/8u5yZBPHGRXbQo/YzLrbbR6MX5DSsDxiKkqtPXX/XqFleOZOYNC8SHuB7ku/+8+Fjw7kBYQhgZRSANCBnL1kpq7WXsZPu75=", true), isEnabled);
		ETCInput.SetControlActivated(CipherStrings.Decrypt("eckX6Xs5g/SgbZIog/KUtqxNqZliZtgxEvFgSdXHWX2DY8J+yZGYfv4tIqrdDv7i+NHzGuAt/reza8nTuYsCBp5PmZFy1dFC5FBR7aVHRPKb+UwoxUlUDZuE8gpnRM5Y2ZgHyOLWCkMbdHWDj8IqLDDG6YJojVvgIAYi1BBgtAo=", true), isEnabled);
	}
	/// <summary>
	/// Four-axis setting for the control named by this ciphertext.
	/// </summary>
	public void SetDPadFourAxes3()
	{
		ETCInput.SetDPadAxisCount(CipherStrings.Decrypt("WFN/HhnLSOS4qVI2AetUzH/vpRO7iW1fxks2p5wRlXGjwKgmPg4BOgKylN33S4ixoSuA0zKNeh2Kl5ok36wTtkvAwoRhOz0E5tcuHKVhd0MlwRtfNxDv8SwWQdvoM0Ly47CV46wOPMU/heOOQRPEr4vPUAIW6vMip4fSQzCOlwE=", true), ETCBase.DPadAxisCount.FourAxis);
	}
	/// <summary>
	/// Four-axis setting for the control named by this ciphertext; as with the other methods, the
	/// name is decrypted on every call.
	/// </summary>
	public void SetDPadFourAxes4()
	{
		ETCInput.SetDPadAxisCount(CipherStrings.Decrypt("gqCOjfsCKUpODMD57Vrm0+N/dMYrBCpl9uaNMG/DD6jMEjFdm0c/698X2/FJSWrpeYvynzlNFnmCjHYOcVyCKq07soa7Rai3vIblXrBqjkMVCTkt2c7oHF/Gz1qzNwMCC7qZ8VYT+F+12wdPPZpU56I1mEv/ZcIBe88iAdpMnHg=", true), ETCBase.DPadAxisCount.FourAxis);
	}
}
