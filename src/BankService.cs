/// <summary>
/// Opens the bank page under the permanent root in game, else the temporary one.
/// </summary>
public static class BankService
{
    public static void OpenBankPage(bool inGame)
    {
        UIManager.GetInstance().OpenUI(EUIType.BankPage, inGame ? UIManager.RootType_Permanent : UIManager.RootType_Temporary);
    }
}
