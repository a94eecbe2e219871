using UnityEngine;

public class DificultadManager : Singletone<DificultadManager> {
    public int dificultad = 2;  //1: facil, 2: medio, 3: dificil (este valor define TU vida 2: +0; 1: +1000) 
    public int p1Level;
    public int p2Level;
    
    private int vidaP1;
    private int vidaP2;


    /// <summary>
    /// If both sides use the same CharacterInfo, player 2 gets a copy so that setting life points
    /// does not change both.
    /// </summary>
    public void CheckAndSeparatePlayers()
    {
        // No combates contra ti mismo si el personaje que se te asignó es el mismo
        if (UFE.GetPlayer1() == UFE.GetPlayer2())
        {
            CharacterInfo player = Instantiate(UFE.config.player2Character);
            UFE.config.player2Character = player;
        }
    }

    public void ajustarVidas()
    {
        // Must run before life points are set, or both sides would share one lifePoints value.
        CheckAndSeparatePlayers();

        // p1Level comes from the CharacterManager entry at player 1's character index. If no entry
        // matches, it keeps its previous value.
        for (int i = 0; i < UFE.config.characters.Length; i++) //obtenemos nivel del jugador en base al personaje
        {
            if (UFE.GetPlayer1() == UFE.config.characters[i])
            {
                p1Level = Singletone<CharacterManager>.instance.personajes[i].level;
            }
        }
        // The opponent's base level is 3. The integer Random.Range leaves out its max, so Normal
        // adds 0-1, Hard 2-3 and Very hard 4-5, giving levels 3 to 8.
        p2Level = 3;

        if (UFE.gameMode == GameMode.StoryMode)
        {
            int stage = Singletone<AnaliticsStoryMode>.instance.stage;
            switch (dificultad)
            {
                case 2: //Normal
                    p2Level += Random.Range(0, 2); 
                    break;
                case 3: //Dificil
                    p2Level += Random.Range(2, 4); 
                    break;
                case 4: //Muy dificil 
                    p2Level += Random.Range(4, 6); 
                    break;
                default:
                    break;
            }
        
        }

        if (UFE.gameMode == GameMode.VersusMode)
        {
            switch (dificultad)
            {
                case 2: //Normal
                    p2Level += Random.Range(0, 2);
                    break;
                case 3: //Dificil
                    p2Level += Random.Range(2, 4);
                    break;
                case 4: //Muy dificil 
                    p2Level += Random.Range(4, 6);
                    break;
                default:
                    break;
            }

        }

        calcularVidas(); 
        UFE.GetPlayer1().lifePoints = vidaP1; 
        UFE.GetPlayer2().lifePoints = vidaP2;
     }

    /// <summary>
    /// Life comes from the level gap. Equal levels give 1000 each; a gap of 1 to 5 raises the
    /// higher side up to 1500 and lowers the other down to 500, and a larger gap counts as 5.
    /// Example: p1 at 5 and p2 at 7 give a gap of -2, so P1 has 800 and P2 1200.
    /// </summary>
    void calcularVidas()
    {
        int diferenciaNivel = p1Level - p2Level;
 
        if (diferenciaNivel == 0) //igual vida 
        {
            vidaP1 = 1000;
            vidaP2 = 1000;
        }
        else if (diferenciaNivel > 0) //P1 tiene mas nivel 
        {
            switch (diferenciaNivel)
            {
                case 1: //+200 -200
                    vidaP1 = 1000;
                    vidaP2 = 800;
                    break;
                case 2: //+400 -400
                    vidaP1 = 1200;
                    vidaP2 = 800;
                    break;
                case 3://+600 -400
                    vidaP1 = 1200;
                    vidaP2 = 600; 
                    break; 
                case 4: //+800 -600
                    vidaP1 = 1400;
                    vidaP2 = 600; 
                    break; 
                case 5: default: //+1000 -500
                    vidaP1 = 1500;
                    vidaP2 = 500; 
                    break; 
            }

        }
        else // caso para P2
        {
            // Gaps above 5 either way count as 5.
            diferenciaNivel *= -1; 
            switch (diferenciaNivel)
            {
                case 1: //-200 +200
                    vidaP1 = 800;
                    vidaP2 = 1000;
                    break;
                case 2: //-400 +400
                    vidaP1 = 800;
                    vidaP2 = 1200;
                    break;
                case 3: //- 600 + 400
                    vidaP1 = 600;
                    vidaP2 = 1200;
                    break;
                case 4:
                    vidaP1 = 600;
                    vidaP2 = 1400;
                    break;
                case 5: default:
                    vidaP1 = 500;
                    vidaP2 = 1500;
                    break;
            }
        }
        // Only P1 is boosted: 0 adds 3000 and 1 adds 1000, so equal levels at difficulty 1 give
        // 2000 against 1000.
        if(dificultad == 0) vidaP1 += 3000;
        if(dificultad == 1) vidaP1 += 1000;
    }
}
