/*
 * A concrete VMWareBase subclass that adds nothing and inherits all behaviour unchanged.
 */
namespace BRARENEX.Worker.Virtualization
{
    public class VMWareEsxi : VMWareBase
    {
        #region Constructor

        public VMWareEsxi() : base()
        {
        }
        #endregion
    }
}
