/*
 * IData marker type with no fields and only an empty constructor.
 */
using Quanero.Actor.Message.Interface.Fsm;

namespace Quanero.LogIn.Data
{
    public class Initilizing : IData
    {
        public Initilizing()
        {

        }
    }
}
