/*
 * Each test feeds a list of lines to Jogo.Main through a redirected console and checks the printed
 * status lines, one per line read. Every empty string is one frame with no input. Rodar resets the
 * static time scale and quit flag that an earlier test may have left set.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of shared/jobs.md, typed into the start.
public class JogoTests
{
    static string[] Rodar(params string[] linhas)
    {
        Time.timeScale = 1;
        Application.fechado = false;
        var saida = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", linhas) + "\n"));
        Console.SetOut(saida);
        Jogo.Main();
        return saida.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void Menu()
    {
        // Index 1 is read after the frame that follows the load, when the level's behaviours have
        // run Start.
        Assert.Equal("cena 1 pos 0 0 0 municao 7/999999 vida 100 inimigos 1 pause nao", Rodar("ComecarJogo", "")[1]);
        // FecharJogo quits, so the loop stops before ComecarJogo is read.
        Assert.Equal(new[] { "cena 0" }, Rodar("FecharJogo", "ComecarJogo"));
    }

    [Fact]
    public void AndaEOlha()
    {
        // Mouse X=90 turns the player 90 degrees, so Vertical moves along +x. Sixty frames of 1/60
        // second is one second, which gives 40 units.
        Assert.Contains("pos 40 0 0 ", Rodar("ComecarJogo", "Mouse X=90, Mouse Y=100", "60: Vertical=1")[2]);
        var olhar = GameObject.Find("camera").transform.forward; // 80 degrees up
        // The x part is about cos 80 and y about sin 80, because the yaw points forward along x.
        Assert.Equal(0.17f, olhar.x, 0.01f);
        Assert.Equal(0.98f, olhar.y, 0.01f);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void AtiraMataENaoAtiraSemMunicao()
    {
        // The first shot leaves the enemy alive and the second kills it. The eight presses use the
        // last five rounds, and the rest fire nothing.
        var r = Rodar("ComecarJogo", "", "Fire1", "Fire1", "8: Fire1");
        Assert.Contains("6/999999 vida 100 inimigos 1", r[2]);
        Assert.Contains("5/999999 vida 100 inimigos 0", r[3]);
        Assert.Contains("0/999999", r[4]);
    }

    [Fact]
    public void Recarrega()
    {
        // Three shots leave 4. The first reload takes 3 from the reserve, and the second changes
        // nothing because the magazine is full.
        Assert.Contains("7/999996 ", Rodar("ComecarJogo", "3: Fire1", "Recarga", "Recarga")[3]);
        GameObject.Find("camera").GetComponent<arma>().municaoReserva = 2;
        // With a reserve of 2, three shots leave 4/2. The reload moves both rounds to give 6/0,
        // and a second reload has nothing to take.
        Jogo.Linha("3: Fire1");
        Assert.Contains("6/0 ", Jogo.Linha("Recarga"));
        Assert.Contains("6/0 ", Jogo.Linha("Recarga"));
    }

    [Fact]
    public void InimigosNascemEPerseguem()
    {
        var r = Rodar("ComecarJogo", "", "239:", "", "241:");
        // [^3] is the number after "inimigos". One enemy exists after the first frame, two after
        // 240 more frames and three after 241 more.
        Assert.Equal("1 1 2 3", string.Join(" ", r[1..].Select(l => l.Split(' ')[^3])));
        // Find returns the first clone in the scene, which has walked 481 frames at speed 2 toward
        // the player from z=20.
        Assert.Equal(20 - 2 * 481 / 60f, GameObject.Find("Inimigo(Clone)").transform.position.z, 0.01f);
    }

    [Fact]
    public void Pausa()
    {
        // While paused, movement and firing leave position and ammo unchanged. After the second
        // Escape, moving with no turn goes 40 along z.
        var r = Rodar("ComecarJogo", "Escape", "60: Vertical=1, Fire1", "Escape", "60: Vertical=1");
        Assert.EndsWith("pos 0 0 0 municao 7/999999 vida 100 inimigos 1 pause sim", r[2]);
        Assert.Contains("pos 0 0 40 ", r[4]);
    }

    [Fact]
    public void MorreEVoltaAoMenu()
    {
        var r = Rodar("ComecarJogo", "", "600:", "2400:", "ReinicarJogo", "3000:", "gameOver");
        Assert.Contains("vida 99.48 ", r[2]);
        // l[..6] is "cena N". Waiting ends in scene 2, ReinicarJogo returns to 1, the next wait
        // ends in 2 again, and gameOver opens the menu.
        Assert.Equal("cena 2 cena 1 cena 2 cena 0", string.Join(" ", r[3..].Select(l => l[..6])));
    }
}
