// Example of the Apex library: ApexExample.exe <host> <password>
// Connects a BusClient, joins a Buscache to it, registers one digital input control and prints
// every event of the Buscache and every state the control is given, until Enter is pressed.
using System;
using System.Reflection;
using Apex;

namespace ApexExample
{
    /// <summary>
    /// Only prints each state it is given; Main sets Address to 5 and registers it with the
    /// Buscache.
    /// </summary>
    class DigitalInputControl : IDigital
    {
        public Buscache Buscache { get; set; }
        public int Address { get; set; }

        public void SetState(bool state)
        {
            Console.WriteLine("control on digital input " + Address + ": SetState(" + state + ")");
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            // Exit codes: 2 for missing arguments, 1 when connecting fails, 0 after Enter.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: ApexExample.exe <host> <password>");
                return 2;
            }
            BusClient client = new BusClient();
            client.Remotehost = args[0];
            client.BusserverPassword = args[1];
            Buscache cache = new Buscache();
            cache.Busclient = client;
            // Subscribes PrintEvent to each event that Buscache declares itself; CreateDelegate
            // throws if an event's handler type cannot bind to PrintEvent's (object, EventArgs)
            // signature.
            foreach (EventInfo buscacheevent in typeof(Buscache).GetEvents())
            {
                if (buscacheevent.DeclaringType == typeof(Buscache))
                    buscacheevent.AddEventHandler(cache, Delegate.CreateDelegate(buscacheevent.EventHandlerType, typeof(Program).GetMethod("PrintEvent", BindingFlags.NonPublic | BindingFlags.Static)));
            }
            DigitalInputControl control = new DigitalInputControl();
            control.Address = 5;
            control.Buscache = cache;
            cache.DigitalInState.AddControl(control);
            try
            {
                // Throws with the reason on failure; Autoreconnect is left false, so no retry
                // follows.
                client.Connect();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
            Console.WriteLine("connected to " + args[0] + ", press Enter to stop");
            Console.ReadLine();
            // Closes the connection and stops polling before exit.
            client.Dispose();
            return 0;
        }

        static void PrintEvent(object sender, EventArgs e)
        {
            string line = e.GetType().Name;
            // Only public fields are printed; properties of the event arguments are left out.
            foreach (FieldInfo field in e.GetType().GetFields())
                line += " " + field.Name + "=" + field.GetValue(e);
            Console.WriteLine(line);
        }
    }
}
