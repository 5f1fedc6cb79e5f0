/*
 * Response message holding a success flag, which is true when the parameterless constructor is
 * used.
 */
namespace Quanero.Sync.Messages.Response
{
    public class ConsistencyFinished
    {
        public bool IsSuccess { get; }
        public ConsistencyFinished() {  
            IsSuccess = true;
        }

        public ConsistencyFinished(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
    }
}
