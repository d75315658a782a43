/*
 * Keeps which game function runs; a new instance starts on enFunc_SlotMachine, the enum's zero
 * value.
 */
using Global;

public enum ENTGameFunc
{
    enFunc_SlotMachine,
    enFunc_FiveDragon
}

public class GameManager : LMMonoSingleton<GameManager>
{
    ENTGameFunc mRunFunId;

    public void SetRunFunId(ENTGameFunc funId)
    {
        mRunFunId = funId;
    }

    public ENTGameFunc GetRunFunId()
    {
        return mRunFunId;
    }
}
