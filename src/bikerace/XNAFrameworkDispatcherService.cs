/*
 * Application service that keeps XNA's FrameworkDispatcher running inside a non-XNA app; XNA audio
 * and media need this. It calls Update once when the service is created. After StartService it
 * calls Update on every timer tick, and StopService halts the timer.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace BikeraceWP.bikerace
{
	class XNAFrameworkDispatcherService : IApplicationService
	{
	   private readonly DispatcherTimer frameworkDispatcherTimer;

	   public XNAFrameworkDispatcherService()
	   {
	      frameworkDispatcherTimer = new DispatcherTimer();
	      // 333333 ticks of 100 ns each are about 33.3 ms, so Update runs about 30 times per
	      // second on the UI dispatcher.
	      frameworkDispatcherTimer.Interval = TimeSpan.FromTicks(333333);
	      frameworkDispatcherTimer.Tick += new EventHandler(frameworkDispatcherTimer_Tick);
	      Microsoft.Xna.Framework.FrameworkDispatcher.Update();
	   }

	   public void frameworkDispatcherTimer_Tick(object sender, EventArgs e)
	   {
	      Microsoft.Xna.Framework.FrameworkDispatcher.Update();
	   }

	   void IApplicationService.StartService(ApplicationServiceContext context)
	   {
	      frameworkDispatcherTimer.Start();
	   }

	   void IApplicationService.StopService()
	   {
	      frameworkDispatcherTimer.Stop();
	   }
	}
}
