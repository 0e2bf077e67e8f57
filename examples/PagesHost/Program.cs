using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using BelneLia.LanroVex.Infrastructure;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMForms.HybridModels;
using BelneLia.Visualisation.CommonShell;
using Unity;

namespace PagesHost
{
    //The simulator's forms host creates a page by its ProgId and shows it for a block; this program
    //does that part for one example block:
    //   PagesHost.exe <ProgId>          e.g. PagesHost.exe MMEquipment.MMEquipment_Input_Config
    class Program
    {
        private const string Block = "Top.Blocks.B1";

        private static readonly string[] PageAssemblies = { "BelneLia.LanroVex.MMForms.Generic", "BelneLia.LanroVex.MMForms.HybridModels" };

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: PagesHost.exe <ProgId>");
                return 1;
            }

            //The host: its container holds the event aggregator; the shell goes in beside it.
            MMHost host = MMHost.Current;
            ShellApplication shell = new ShellApplication();
            host.Container.RegisterInstance<IShellApplication>(shell);

            //The module, loaded as the Prism loader would.
            new HybridModelsModule(host.Container).Initialize();
            Console.WriteLine("HybridModelsModule registered IHybridVariableListPresenter: " + host.Container.IsRegistered(typeof(IHybridVariableListPresenter)));

            FillBlock(host);
            host.Parameters["main"] = Block;

            //The pages derive from WPF types: where WPF is missing (Mono) their assemblies load, their
            //types don't.
            Type pageType;
            try
            {
                pageType = FindPage(args[0]);
            }
            catch (ReflectionTypeLoadException e)
            {
                Console.WriteLine("Cannot load the pages: " + e.LoaderExceptions.First(x => x != null).Message);
                return 1;
            }
            if (pageType == null)
            {
                Console.WriteLine("No page has the ProgId " + args[0]);
                return 1;
            }
            Console.WriteLine("Page " + pageType.FullName + ", main = " + Block);
            return Show(pageType, args[0], shell);
        }

        //One small block: a hybrid model of two variables with its diagnostics and balance results.
        private static void FillBlock(MMHost host)
        {
            object[,] values =
            {
                { "CC Nodes.SPEC", "MODEL" }, { "CC Nodes.INPT", 1 },
                { "Input.SIM_LEVEL", 4 }, { "Input.STREAM_LEVEL", 0 }, { "Input.TERM_LEVEL", 4 },
                { "Input.IN_MODELVAR.FEED_F", "FEED_F" }, { "Input.IN_MODELVAR.PROD_F", "PROD_F" },
                { "Input.INVAL.FEED_F", 3.0 }, { "Input.INVAL.PROD_F", 3.0 },
                { "Input.INUOM.FEED_F", "kmol/hr" }, { "Input.INUOM.PROD_F", "kmol/hr" },
                { "Output.BAL_MOLI_TFL", 3.0 }, { "Output.BAL_MOLO_TFL", 3.0 },
                { "Output.BAL_MASI_TFL", 54.0 }, { "Output.BAL_MASO_TFL", 54.0 },
                { "Output.BAL_ENTH_OUT", 0.0 }, { "Output.TOT_ENTH_ABS", 0.0 }
            };
            for (int i = 0; i < values.GetLength(0); i++)
            {
                host.Data.SetValue(Block + "." + values[i, 0], values[i, 1]);
            }
        }

        private static Type FindPage(string progId)
        {
            foreach (string name in PageAssemblies)
            {
                Type pageType = Assembly.Load(name).GetTypes().FirstOrDefault(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false)
                    .Cast<ProgIdAttribute>().Any(a => a.Value == progId));
                if (pageType != null)
                {
                    return pageType;
                }
            }
            return null;
        }

        //The page creates its view model, attached to MMHost.Current with the host's parameters.
        private static int Show(Type pageType, string title, ShellApplication shell)
        {
            Application application = new Application();
            Window window = new Window { Title = title, Width = 900, Height = 600 };
            shell.ActiveWindow = window;
            //As in the forms host, the page is a tab item's content; pages read the tab's header.
            MMTabStrip tabs = new MMTabStrip();
            tabs.Items.Add(new MMTabItem { Header = title, Content = Activator.CreateInstance(pageType) });
            window.Content = tabs;
            return application.Run(window);
        }
    }
}
