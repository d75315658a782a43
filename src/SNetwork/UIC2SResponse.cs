/*
 * Carries the slot machine reports a slot answer delivers to its listeners.
 */
using System.Collections.Generic;

namespace SNetwork
{
    public class UIC2SResponse
    {
        public List<ClientProto.SoltUnitInfo> rspSoltInfos;
    }
}
