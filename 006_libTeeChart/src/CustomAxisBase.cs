using System;
using Steema.TeeChart;
using Steema.TeeChart.Tools;

namespace libTeeChart
{
    /// <summary>
    /// Custom axis base - unregister on dispose
    /// </summary>
    public class CustomAxisBase : ToolAxis
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomAxisBase"/> class.
        /// </summary>
        public CustomAxisBase()
        {            
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CustomAxisBase"/> class.
        /// </summary>
        /// <param name="c">The chart.</param>
        public CustomAxisBase(Chart c)
            : base(c)
        {            
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CustomAxisBase"/> class.
        /// </summary>
        /// <param name="a">The axis.</param>
        public CustomAxisBase(Axis a)
            : base(a)
        {
            // Subscribes so that disposing the axis detaches this tool from its chart.
            if (a != null)
            {
                a.Disposed += new EventHandler(this.OnAxisDispose);
            }
        }

        /// <summary>
        /// Deactivate
        /// </summary>
        private void Deactivate()
        {
            Axis.Disposed -= new EventHandler(this.OnAxisDispose);
            base.Chart = null;
        }

        /// <summary>
        /// Handles the occurrence of the disposal event [in order to dectivate].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        private void OnAxisDispose(object sender, EventArgs args)
        {
            // The chart is cleared before unsubscribing. Removing a fresh delegate works because
            // delegates compare equal by target and method.
            this.Chart = null;
            var axis = Axis;
            if (axis != null)
            {
                axis.Disposed -= new EventHandler(this.OnAxisDispose);
            }
        }

        /// <summary>
        /// Sets the axis.
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void SetAxis(Axis value)
        {
            // The old axis is unhooked before switching, so only the current axis can detach this
            // tool.
            var axis =this.Axis;
            if (axis != null)
            {
                axis.Disposed -= new EventHandler(this.OnAxisDispose);
            }
            base.SetAxis(value);
            if (value != null)
            {
                value.Disposed += new EventHandler(this.OnAxisDispose);
            }
        }



    }           



}
