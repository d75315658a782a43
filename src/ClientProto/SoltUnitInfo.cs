/*
 * A slot machine report from the server: a game id and a status text.
 */
namespace ClientProto
{
    public class SoltUnitInfo
    {
        public string gameId;
        public string status;
    }
}
