// Stand-in du logiciel hôte : une fenêtre dont le titre porte ses arguments (l'Id de l'entrée
// ouverte par l'agent), pour que « Ouvrir Agenda » et la liste des alarmes lancent quelque chose
// de visible.
using System;
using System.Windows.Forms;

namespace Agenda
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new Form { Text = ("Agenda " + string.Join(" ", args)).Trim(), Width = 400, Height = 200 });
        }
    }
}
