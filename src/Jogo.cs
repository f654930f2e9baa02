/*
 * Runs the game from standard input, one line at a time, and prints one status line for each input
 * line. Main registers a builder for each scene and queues scene 0. It flushes the frame so the
 * menu exists before any input is read. Linha turns each line into axis values, pressed names and
 * button clicks, then steps the engine one or more frames. Nivel builds scene 1 and stores the
 * player, the gun and the pause text in static fields, which Linha reads only while scene 1 is
 * open.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Plays Unity's part: builds the scenes and runs a frame per input line.
public static class Jogo
{
    static GameObject personagem, textoPause;
    static arma arma;

    public static void Main()
    {
        // The array index is the scene number (0 menu, 1 level, 2 end). LoadScene(n) only stores
        // n, and FimDoQuadro clears the scene and then runs cenas[n].
        Motor.cenas = new Action[] { () => Novo<Manumanager>("menu"), Nivel, () => Novo<GameManager>("fim") };
        SceneManager.LoadScene(0);
        // Without this flush, scene 0 would only be built at the end of the first input frame,
        // after that frame's clicks had found no buttons.
        Motor.FimDoQuadro();
        // The loop ends at end of input, or once a Quit call has set fechado, even if more lines
        // remain.
        for (string linha; !Application.fechado && (linha = Console.ReadLine()) != null;)
            Console.WriteLine(Linha(linha));
    }

    // "N: ..." is N frames of the same; returns the screen.
    public static string Linha(string linha)
    {
        var partes = linha.Split(':');
        // With exactly one colon the prefix is a frame count: "60: Vertical=1" runs 60 frames and
        // "239:" runs 239 idle frames. A line without a colon runs one frame. The input list is
        // always the last part.
        for (int i = partes.Length == 2 ? int.Parse(partes[0]) : 1; i > 0 && !Application.fechado; i--)
        {
            // Inputs last one frame, so each repeated frame sets them again. A name held for N
            // frames is N presses, and "8: Fire1" fires eight times.
            Input.eixos.Clear();
            Input.apertados.Clear();
            foreach (var item in partes[^1].Split(',').Select(s => s.Trim()).Where(s => s != ""))
            {
                var eixo = item.Split('=');
                if (eixo.Length == 2) { Input.eixos[eixo[0]] = float.Parse(eixo[1], CultureInfo.InvariantCulture); continue; }
                // A public method of a behaviour in the scene is a click on its button.
                var botao = Motor.Ativos<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(item)?.DeclaringType == b.GetType());
                // Names that match no method, such as "Fire1" or "Escape", are read through
                // Input.GetButtonDown and GetKeyDown.
                if (botao == null) Input.apertados.Add(item);
                else botao.GetType().GetMethod(item).Invoke(botao, null);
            }
            Motor.Quadro();
        }
        if (Motor.cenaAtual != 1) return "cena " + Motor.cenaAtual;
        var p = personagem.transform.position;
        // The count includes inactive objects tagged Inimigo. The prefab is left out because it
        // was removed from the scene.
        return $"cena 1 pos {F(p.x)} {F(p.y)} {F(p.z)} municao {arma.municaoAtualTxt.text}{arma.municaoReservaTxt.text} " +
            $"vida {F(personagem.GetComponent<status>().slider.value)} inimigos {Motor.cena.Count(o => o.tag == "Inimigo")} pause {(textoPause.activeSelf ? "sim" : "nao")}";
    }

    /// <summary>
    /// Rounds to two places, so 99.4833 gives "99.48". Adding 0f turns -0 into +0, so "-0" is never
    /// printed.
    /// </summary>
    static string F(float v) => (MathF.Round(v, 2) + 0f).ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// The GameObject constructor puts the new object into the open scene.
    /// </summary>
    static T Novo<T>(string nome) where T : Component, new() => new GameObject(nome).AddComponent<T>();

    static void Nivel()
    {
        // The camera is a child of the player, so it follows the player's position and turn. The
        // gun sits on the camera and fires along its view.
        var mira = Novo<Mira>("personagem");
        personagem = mira.gameObject;
        mira.cam = new GameObject("camera").transform;
        mira.cam.parent = personagem.transform;
        mira.multiplicador = 0.3f; // Mouse X=1 turns a degree a frame
        personagem.AddComponent<movimentacao>().controlador = personagem.AddComponent<CharacterController>();
        personagem.AddComponent<status>().slider = Novo<Slider>("vida");

        arma = mira.cam.gameObject.AddComponent<arma>();
        arma.cam = arma.gameObject.AddComponent<Camera>();
        arma.tiroSFX = arma.gameObject.AddComponent<AudioSource>();
        arma.municaoAtualTxt = Novo<Text>("municaoAtual");
        arma.municaoReservaTxt = Novo<Text>("municaoReserva");

        var manager = Novo<InimigoManager>("inimigoManager");
        // Instantiate copies the tag, so each clone is counted as Inimigo.
        var inimigo = manager.inimigoPrefab = new GameObject("Inimigo") { tag = "Inimigo" };
        Motor.cena.Remove(inimigo); // a prefab is not in the scene
        inimigo.AddComponent<Collider>();
        inimigo.AddComponent<Inimigo>().velocidade = 2;
        // Around the player; point 0 straight ahead, where the crosshair starts.
        manager.nasciPontos = new Transform[4];
        // A 90-degree yaw per point gives (0,0,20), (20,0,0), (0,0,-20) and (-20,0,0).
        for (int i = 0; i < 4; i++)
            (manager.nasciPontos[i] = new GameObject("nasciPonto").transform).position = Quaternion.Euler(0, 90 * i, 0) * new Vector3(0, 0, 20);

        textoPause = new GameObject("textoPause");
        // The pause behaviour shows this text, and Linha reports its activeSelf as "pause".
        textoPause.SetActive(false);
        Novo<pause>("pause").textoDoPause = textoPause;
    }
}
