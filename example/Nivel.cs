// Does the Unity host's part for the level: builds its objects with their layers, components and
// inspector values (sprites and clips are blank placeholders named after their fields), starts them,
// and turns typed lines into the player's input and contacts.
using System;
using System.Globalization;
using UnityEngine;

public static class Nivel
{
    /// <summary>
    /// Length of one frame in seconds. Each frame hands this value to the scripts as
    /// Time.deltaTime, and Esperar turns seconds into a count of frames: 1 s gives 50 frames.
    /// </summary>
    public const float Quadro = 0.02f;

    /// <summary>
    /// Layer names by position: Objeto uses the index as the layer number, so "Heroi" is layer 1
    /// and "Portal 2" is layer 5. Reordering this array renumbers every layer.
    /// </summary>
    static readonly string[] camadas = { "Default", "Heroi", "Sinais", "Charadas", "Portal", "Portal 2", "Fim" };

    static void Main()
    {
        // Invariant culture makes float.Parse read "0.5" with a dot and makes Mostrar print dots,
        // whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Montar();
        // Start runs only after Montar has built every object, so any Start that looks objects up
        // by name finds them all.
        Cena.Iniciar();
        Mostrar();
        string linha;
        // Stops at the end of input, or once a script has called Application.LoadLevel, which sets
        // loadedLevelName.
        while (Application.loadedLevelName == null && (linha = Console.ReadLine()) != null)
        {
            Executar(linha);
            Mostrar();
        }
    }

    public static void Montar()
    {
        // Limpar resets all the global scene state, so Montar can build a fresh level again, as
        // each test does.
        Cena.Limpar();

        var heroi = Objeto("Heroi", "Heroi");
        var jogo = heroi.AddComponent<GameManager>();
        jogo.sucesso = Nomeado<AudioClip>("sucesso");
        jogo.falha = Nomeado<AudioClip>("falha");
        jogo.etapa = Nomeado<AudioClip>("etapa");
        heroi.AddComponent<Heroi>().velo = 2f;
        heroi.AddComponent<Rigidbody2D>();

        for (int i = 1; i <= 3; i++)
            Objeto("Sinal " + i, "Sinais");

        string[] simbolos = { "Folha", "Lua", "Agua" };
        // Folha, Lua and Agua get placaEscolhida 1, 2 and 3. Their layer is "Default" (0), but
        // they still get a Collider2D because a layer name was given.
        for (int i = 1; i <= 3; i++)
            Objeto(simbolos[i - 1], "Default").AddComponent<Placas>().placaEscolhida = i;

        for (int i = 1; i <= 5; i++)
            Objeto("Pedra " + i, "Charadas").AddComponent<mudarCharada>().numeroCharada = i;

        Objeto("Portal", "Portal");
        Objeto("Portal (1)", "Portal 2").AddComponent<SpriteRenderer>();
        Objeto("Fim", "Fim");

        // Objects built without a layer get no Collider2D, so "tocar" refuses them.
        var montanha = Objeto("Montanha");
        montanha.AddComponent<SpriteRenderer>();
        montanha.AddComponent<mudarMontanha>().caverna = Nomeado<Sprite>("caverna");

        Objeto("Noite").AddComponent<SpriteRenderer>();

        var charadas = Objeto("Charadas");
        charadas.AddComponent<SpriteRenderer>();
        var charada = charadas.AddComponent<Charada>();
        charada.charada1 = Nomeado<Sprite>("charada1");
        charada.charada2 = Nomeado<Sprite>("charada2");
        charada.charada3 = Nomeado<Sprite>("charada3");
        charada.charada4 = Nomeado<Sprite>("charada4");
        charada.charada5 = Nomeado<Sprite>("charada5");

        for (int i = 1; i <= 3; i++)
        {
            var placa = Objeto("Placa " + i);
            placa.AddComponent<SpriteRenderer>();
            var sprite = placa.AddComponent<mudarSprite>();
            sprite.folha = Nomeado<Sprite>("folha");
            sprite.lua = Nomeado<Sprite>("lua");
            sprite.agua = Nomeado<Sprite>("agua");
            sprite.padrao = Nomeado<Sprite>("padrao");
        }
    }

    // An object that the hero can touch has a layer and a Collider2D.
    static GameObject Objeto(string nome, string camada = null)
    {
        var objeto = new GameObject(nome);
        if (camada != null)
        {
            objeto.layer = Array.IndexOf(camadas, camada);
            // Records the name under its number so that LayerMask.LayerToName can return it.
            LayerMask.camadas[objeto.layer] = camada;
            objeto.AddComponent<Collider2D>();
        }
        return objeto;
    }

    /// <summary>
    /// A placeholder asset that carries only a name. Mostrar prints it, and the tests compare
    /// sprite names against it.
    /// </summary>
    static T Nomeado<T>(string nome) where T : UnityEngine.Object, new() => new T { name = nome };

    /// <summary>
    /// andar H V SEGUNDOS, esperar SEGUNDOS or tocar NOME.
    /// </summary>
    public static void Executar(string linha)
    {
        // Splits only at the first space, so the rest stays whole: "tocar Portal (1)" keeps the
        // space inside the name. For "andar", the rest is split again, dropping empty entries, so
        // repeated spaces are allowed.
        var partes = linha.Trim().Split(' ', 2);
        try
        {
            switch (partes[0])
            {
                case "andar":
                    var valores = partes[1].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    // The axes are set before the frames run and cleared afterwards, so the hero
                    // stops. For "andar 1 -0.5 1", the axes are (1, -0.5) for 50 frames.
                    Input.eixos["Horizontal"] = float.Parse(valores[0]);
                    Input.eixos["Vertical"] = float.Parse(valores[1]);
                    Esperar(float.Parse(valores[2]));
                    Input.eixos.Clear();
                    break;
                case "esperar":
                    Esperar(float.Parse(partes[1]));
                    break;
                case "tocar":
                    var outro = GameObject.Find(partes[1]);
                    // The null-conditional check folds two cases into one message: no object with
                    // that name, or an object without a Collider2D.
                    if (outro?.GetComponent<Collider2D>() == null)
                    {
                        Console.WriteLine("nada a tocar com o nome " + partes[1]);
                        break;
                    }
                    // Contacts always come from the object named "Heroi". One frame follows, so
                    // Update and FixedUpdate run within the same command.
                    Cena.Tocar(GameObject.Find("Heroi"), outro);
                    Cena.Quadro(Quadro);
                    break;
                default:
                    Console.WriteLine("comando desconhecido: " + partes[0]);
                    break;
            }
        }
        catch (Exception erro) when (erro is FormatException || erro is IndexOutOfRangeException)
        {
            Console.WriteLine("não entendi: " + linha);
        }
    }

    static void Esperar(float segundos)
    {
        // "esperar 2.1" gives Math.Round(105) frames. Zero or negative seconds run no frames.
        for (int i = 0; i < Math.Round(segundos / Quadro); i++)
            Cena.Quadro(Quadro);
    }

    static void Mostrar()
    {
        Console.WriteLine(Posicao("Heroi") + "  " + Posicao("Portal"));
        // Each SpriteRenderer prints its sprite name, or "-" when it has none, and its alpha to
        // one decimal.
        foreach (var desenho in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
            Console.WriteLine($"  {desenho.gameObject.name}: {desenho.sprite?.name ?? "-"}, alpha {desenho.color.a:0.0}");
    }

    static string Posicao(string nome)
    {
        var posicao = GameObject.Find(nome).transform.position;
        return $"{nome} ({posicao.x:0.00}, {posicao.y:0.00})";
    }
}
