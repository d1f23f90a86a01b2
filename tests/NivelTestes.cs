/*
 * Tests drive the level through the same text commands Nivel.Executar reads from the console, then
 * check the scene: positions, sprite names, alphas, GameManager fields and the "som:" lines the
 * stub audio writes. Before each test, the constructor captures Console output, builds a fresh
 * level and runs Start, in the same order as Nivel.Main. Sounds are checked by searching or
 * counting their lines in the captured text.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene is global, as in Unity: one class, so the tests run one at a time, each on a new level.
public class NivelTestes
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test gets its own writer holding only its own
    /// output.
    /// </summary>
    readonly StringWriter saida = new StringWriter();

    public NivelTestes()
    {
        Console.SetOut(saida);
        Nivel.Montar();
        Cena.Iniciar();
    }

    static void Linhas(params string[] linhas)
    {
        foreach (var linha in linhas)
            Nivel.Executar(linha);
    }

    // Signal N, then the plate for slot N; 1 Folha, 2 Lua, 3 Agua. Then the 2 s to the check.
    static void Tentativa(params string[] placas)
    {
        for (int i = 0; i < 3; i++)
            Linhas("tocar Sinal " + (i + 1), "tocar " + placas[i]);
        // 2.1 s is 105 frames of 0.02 s, a little past the 2 s the attempt waits for.
        Linhas("esperar 2.1");
    }

    static SpriteRenderer Desenho(string nome) => GameObject.Find(nome).GetComponent<SpriteRenderer>();

    static GameManager Jogo => GameObject.Find("Heroi").GetComponent<GameManager>();

    static void Em(float x, float y, string nome)
    {
        var posicao = GameObject.Find(nome).transform.position;
        // Compares each coordinate within 0.01, since positions are sums of many float steps.
        Assert.Equal(x, posicao.x, 0.01f);
        Assert.Equal(y, posicao.y, 0.01f);
    }

    [Fact]
    public void IniciarEscondeNoiteCharadasEPortalEAchaOsObjetosPeloNome()
    {
        Assert.Equal(0f, Desenho("Noite").color.a);
        Assert.Equal(0f, Desenho("Charadas").color.a);
        Assert.Equal(0f, Desenho("Portal (1)").color.a);
        var placas = GameObject.Find("Lua").GetComponent<Placas>();
        Assert.Same(GameObject.Find("Heroi"), placas.player);
        Assert.Same(GameObject.Find("Placa 3"), placas.placa3);
        Assert.Same(GameObject.Find("Charadas"), GameObject.Find("Pedra 1").GetComponent<mudarCharada>().objetoCharada);
        Assert.Same(GameObject.Find("Heroi"), GameObject.Find("Montanha").GetComponent<mudarMontanha>().player);
    }

    [Fact]
    public void AndarMoveOHeroiPelosEixos()
    {
        Linhas("andar 1 -0.5 1");
        // The expected point is velo 2 times each axis over 1 s: 2 × 1 = 2 and 2 × -0.5 = -1.
        Em(2f, -1f, "Heroi");
    }

    [Fact]
    public void CadaSinalContaETocaEtapa()
    {
        Linhas("tocar Sinal 1", "tocar Sinal 2");
        Assert.Equal(2, Jogo.sinal);
        // Splitting on the text gives one more piece than it has occurrences, hence the -1.
        Assert.Equal(2, saida.ToString().Split("som: etapa").Length - 1);
    }

    [Fact]
    public void APlacaPoeSeuSimboloNaVagaDoSinal()
    {
        // Each plate fills the slot of the signal touched just before it: Agua (3) goes to slot 1
        // and Folha (1) goes to slot 2.
        Linhas("tocar Sinal 1", "tocar Agua", "tocar Sinal 2", "tocar Folha");
        Assert.Equal("agua", Desenho("Placa 1").sprite.name);
        Assert.Equal("folha", Desenho("Placa 2").sprite.name);
        Assert.Equal(3, Jogo.registroPlaca1);
        Assert.Equal(1, Jogo.registroPlaca2);
    }

    [Fact]
    public void PlacaAntesDoPrimeiroSinalNaoFica()
    {
        Linhas("tocar Lua");
        Assert.Equal("padrao", Desenho("Placa 1").sprite.name);
        Assert.Equal(0, Jogo.registroPlaca1);
    }

    [Fact]
    public void DoisDoisDoisTrazANoite()
    {
        Tentativa("Lua", "Lua", "Lua");
        Assert.Contains("som: sucesso", saida.ToString());
        // A successful 2-2-2 attempt is expected to leave the night at alpha 0.6.
        Assert.Equal(0.6f, Desenho("Noite").color.a);
    }

    [Fact]
    public void TresUmTresAbreACavernaEMoveOPortal()
    {
        Tentativa("Agua", "Folha", "Agua");
        Assert.Contains("som: sucesso", saida.ToString());
        Assert.Equal("caverna", Desenho("Montanha").sprite.name);
        Em(-0.88f, -5.02f, "Portal");
    }

    [Fact]
    public void UmTresDoisSoMostraOPortalDepoisDaNoite()
    {
        Tentativa("Folha", "Agua", "Lua");
        Assert.Contains("som: falha", saida.ToString());
        // The same 1-3-2 combination fails while the night is absent, and succeeds after a 2-2-2
        // attempt has brought the night.
        Assert.Equal(0f, Desenho("Portal (1)").color.a);

        Tentativa("Lua", "Lua", "Lua");
        Tentativa("Folha", "Agua", "Lua");
        Assert.Equal(1f, Desenho("Portal (1)").color.a);
    }

    [Fact]
    public void CombinacaoErradaFalhaELimpaAsPlacas()
    {
        Tentativa("Folha", "Folha", "Folha");
        Assert.Contains("som: falha", saida.ToString());
        Assert.DoesNotContain("som: sucesso", saida.ToString());
        Assert.Equal(0, Jogo.sinal);
        Assert.Equal("padrao", Desenho("Placa 1").sprite.name);
        Assert.Equal(0, Jogo.registroPlaca1);
    }

    [Fact]
    public void SinalDuranteAContagemNaoParaAChecagem()
    {
        Linhas("tocar Sinal 1", "tocar Lua", "tocar Sinal 2", "tocar Lua", "tocar Sinal 3", "tocar Lua",
               "tocar Sinal 1", "esperar 2.1");
        Assert.Contains("som: sucesso", saida.ToString());
        Linhas("tocar Sinal 2");
        Assert.Equal(1, Jogo.sinal);
    }

    [Fact]
    public void PedraMostraSuaCharadaPorQuatroSegundos()
    {
        Linhas("tocar Pedra 4");
        Assert.Equal("charada4", Desenho("Charadas").sprite.name);
        Assert.Equal(1f, Desenho("Charadas").color.a);
        // 4.1 s is 205 frames, just past the four seconds the riddle stays visible.
        Linhas("esperar 4.1");
        Assert.Equal(0f, Desenho("Charadas").color.a);
    }

    [Fact]
    public void PortaisLevamOHeroi()
    {
        Linhas("tocar Portal");
        // Each portal sends the hero to a fixed point: first (3.61, -2.66), then (-0.69, -6.53).
        Em(3.61f, -2.66f, "Heroi");
        Linhas("tocar Portal (1)");
        Em(-0.69f, -6.53f, "Heroi");
    }

    [Fact]
    public void FimCarregaONivelFim()
    {
        Linhas("tocar Fim");
        // The name is set by the stub's LoadLevel. With it set, Nivel.Main's input loop would
        // stop.
        Assert.Equal("Fim", Application.loadedLevelName);
    }
}
