// The short start: hands the game and its start page to the stand-in phone, which then takes
// typed commands from standard input (see README.md).
using System;
using Stubs;

namespace Example
{
    static class Program
    {
        static int Main()
        {
            Phone phone = new Phone(Console.Out);
            phone.Start(() => new BikeraceWP.App(), "/MainPage.xaml");
            return phone.Run(Console.In);
        }
    }
}
