/*
 * Singleton IData with no fields.
 */
using Quanero.Actor.Message.Interface.Fsm;

namespace Quanero.LogIn.Data
{
    public class UninitializedData : IData
    {
        /// <summary>
        /// The private constructor means Instance is the only way for outside code to get one.
        /// </summary>
        private UninitializedData() { }
        public static UninitializedData Instance = new UninitializedData();
    }
}
