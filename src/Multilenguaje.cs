using UnityEngine;
using System.Collections.Generic;
using System;

public class Multilenguaje : Singletone<Multilenguaje> {
    
    public GameObject UI_idioma; //para mostrar cuando es el primer run 
    public class Palabra
    {
        public int id;
        public  List<string> idiomas; 
        public Palabra(int _id, List<string> _idiomas)
        {
            id = _id;
            idiomas = _idiomas; 
        }
    }
    public int idioma;
    List<Palabra> diccionario;
    
    /// <summary>
    /// init runs in both Awake and Start, so the dictionary is built twice and idioma is read again
    /// from prefs.
    /// </summary>
    void Awake()
    {
        init();
    }

    // Use this for initialization
    void Start()
    {
        init();
        if (PlayerPrefs.GetString("FIRST_RUN") == "no")
        {
            UI_idioma.SetActive(true); 
            Application.LoadLevel("Start");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void init()
    {
        idioma = PlayerPrefs.GetInt("key_idioma", 0);
        diccionario = new List<Palabra>(); 
        TextAsset t = (TextAsset)Resources.Load("Diccionario");
        string tt = t.ToString();
        // Each line is id|text0|text1|..., and a text's column after the id is its language index;
        // empty lines are skipped.
        string[] _lineas = tt.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        string[] _linea;
        foreach (string _e in _lineas)
        {
            _linea = _e.Split('|');
            List<string> idi = new List<string>();
            for (int i = 1; i < _linea.Length; i++)
            {
                idi.Add(_linea[i]); 
            }
            diccionario.Add(new Palabra(Convert.ToInt32(_linea[0]), idi));
        }
    }
    /// <summary>
    /// Looks up by list position, not by Palabra.id, so the lines must be in id order starting at
    /// 0. idioma must be below the number of texts on the line.
    /// </summary>
    public string getTraduccion(int _id)
    {
        return diccionario[_id].idiomas[idioma];  
    }
    void imprimir_diccionario()
    {
        foreach (Palabra p in diccionario)
        {
            print(p.id + " -> " + p.idiomas[0] + " - " + p.idiomas[1]); 
        }
    }
}
