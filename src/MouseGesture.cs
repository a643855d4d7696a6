using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// constantes decoupage
public class MouseGesture : MonoBehaviour {

	public const uint DEFAULT_NB_SECTORS = 8;
	public const uint DEFAULT_PRECISION = 8;
	public const uint DEFAULT_FIABILITY = 30;

	private double _sectorRad;

	private List<double> _anglesMap;

	private List<GestureInfo> _gestures;

	public MouseGesture () {

	}

	public delegate void CallbackGestureEvent ( GestureEvent gestureEvent );

	public CallbackGestureEvent OnGestureEvent { get; set; }

	void Awake () {
		_Init();
	}

	// Update is called once per frame
	void Update () {

		if ( Input.GetMouseButtonDown( 0 ) ) {
			_StartCapture();
		}
		else if ( _canCapture && Input.GetMouseButtonUp( 0 ) ) {
			_StopCapture();
		}
	}

	void FixedUpdate () {
		if ( _canCapture ) {
			_CaptureHandler();
		}
	}

	/// <summary>
	/// Each character is a sector digit 0-9 or "." for a tap; any other character makes Convert
	/// throw.
	/// </summary>
	public void AddGesture ( string o, string gesture ) {
		List<int> moves = new List<int>();

		char[] motifs = gesture.ToCharArray();
		for ( int i = 0; i < motifs.Length; i++ ) {
			if ( motifs[ i ].ToString() == "." ) {
				moves.Add( -1 );
			}
			else {
				moves.Add( Convert.ToInt16( motifs[ i ].ToString() ) );
			}
		}
		_gestures.Add( new GestureInfo( o, moves ) );
	}

	private void _Init () {
		_BuildAnglesMap();

		_gestures = new List<GestureInfo>();
	}

	private void _Dispatch ( GestureEvent gestureEvent ) {
		if ( OnGestureEvent != null ) {
			OnGestureEvent( gestureEvent );
		}
	}

	/// <summary>
	/// Lookup of 100 steps around the circle to sector numbers; with 8 sectors each step is 3.6
	/// degrees and maps to floor((angle + 22.5 deg) / 45 deg).
	/// </summary>
	private void _BuildAnglesMap () {
		_sectorRad = Math.PI * 2.0f / DEFAULT_NB_SECTORS; // par defaut : 45Â° par zone
		_anglesMap = new List<double>();

		double stepAngle = ( Math.PI * 2.0f ) / 100; // 3,6Â° par pas
		// Stops half a sector short of a full turn, so the table holds about 100 entries indexed
		// by percent of a turn.
		double limiteAngle = ( Math.PI * 2.0f ) - _sectorRad * 0.5f;

		double angle = -_sectorRad * 0.5f;
		while ( angle <= limiteAngle ) {
			_anglesMap.Add( Math.Floor( Convert.ToDouble( ( angle + _sectorRad * 0.5f ) / _sectorRad ) ) );
			angle += stepAngle;
		}
	}

	//***********************************************************
	// MÃ©thodes pour la capturation
	private void _CaptureHandler () {
		Vector3 screenPoint = Input.mousePosition;

		// on prend les propriÃ©tÃ©s du point courant.
		int pointX = ( int )screenPoint.x;
		// Y is negated so upward motion matches the angle convention used in _addMove.
		int pointY = ( int )-screenPoint.y;

		// on calcule le deltaX et deltaY
		int dX = ( int )( pointX - _lastPoint.x );
		int dY = ( int )( pointY - _lastPoint.y );


		// on calcule le deltaH
		double deltaH = ( dX * dX ) + ( dY * dY );

		// on verifie que le deltaH est superieur au delta minimum
		double deltaHMin = DEFAULT_PRECISION * DEFAULT_PRECISION;
		// A move is recorded only after the pointer travels more than 8 pixels (squared 64), which
		// filters out jitter.
		if ( deltaH > deltaHMin ) {
			// on ajoute le point courant Ã  la liste des points.
			_points.Add( new Vector3( pointX, pointY ) );

			// on ajoute le mouvement Ã  la liste des mouvements
			_addMove( dX, dY );

			_lastPoint.x = pointX;
			_lastPoint.y = pointY;
		}

		// on dispatch l'event en capture.
		_Dispatch( new GestureEvent( GestureEvent.CAPTURING ) );
	}

	private void _addMove ( int dx, int dy ) {
		// on calcule l'angle du pointÃ© par rapport au point en cours.
		// on ajoute le _sectorRad / 2 car math.atan2 prend le pas de dÃ©part
		// au trait en direction de l'est et nous on le veut decalÃ© au nord.
		double angle = Math.Atan2( Convert.ToDouble( dy ), Convert.ToDouble( dx ) ) + ( _sectorRad * 0.5f );

		// si l'angle obtenu est negatif (i.e.  est entre 180Â° et 360Â°), on le positive
		// avec un modulo 360Â°
		if ( angle < 0 ) {
			// Atan2 returns -pi..pi; adding a full turn brings the angle into 0..2pi for indexing.
			angle = angle + ( Math.PI * 2.0f );
		}

		// on recupere la range de la zone associÃ©e [0-100]
		int k = ( int )Math.Floor( ( angle / ( Math.PI * 2.0f ) ) * 100 );

		// on utilise le zoneMap pour obtenir le mouvement associÃ© Ã  la range.
		_moves.Add( _anglesMap[ k ] );
	}

	private void _StartCapture () {
		_moves = new List<double>();
		_points = new List<Vector3>();

		// on dispatch l'event debut de capture
		_Dispatch( new GestureEvent( GestureEvent.START_CAPTURE ) );

		// on fixe le point de dÃ©part courant.
		Vector3 point = Input.mousePosition;
		// Same negated Y as in the capture loop, so the first delta is consistent.
		_lastPoint = new Vector3( point.x, -point.y );

		_canCapture = true;
	}

	// Dans cette mÃ©thode on va rÃ©cupÃ©rer notre carrement un tableau avec la liste des zones visistÃ©es.
	// Le processus est assez trÃ©s simple : on commence par recupÃ©rer le dernier point capturÃ©,
	// on effectue une prÃ©soustraction entre ce dernier et celui en cours, ceci nous donne notre delta x et delta y.
	// ensuite, grÃ¢ce Ã  la classe Math ont calcul l'angle entre le dernier point capturÃ© et celui en cour.
	// Pour savoir sur quelle zone de la table nous avons atterri, il suffit de diviser par l'angle nÃ©gatif(s'il y en a un) par 360Â°.
	// Ensuite on multiplie le rÃ©sultat obtenu par 100 et on caste le rÃ©sultat en int, ce qui nous donne la position du point dans la table.

	private bool _canCapture;

	// On dÃ©clare trois variables dont une qui va contenir le dernier point capturÃ© et les deux autres qui vont contenir la liste des mouvements capturÃ©s et la liste des points capturÃ©s.
	private List<double> _moves;

	private Vector3 _lastPoint;

	private List<Vector3> _points;

	private void _StopCapture () {
		_canCapture = false;
		// on dispatch l'event fin de capture
		_Dispatch( new GestureEvent( GestureEvent.STOP_CAPTURE ) );

		// on match les mouvements avec les gestes enreigstrÃ©s
		_MatchGesture();
	}

	// MÃ©thodes pour faire du matching
	// Avec la boucle nous allons boucler sur les tableaux de mouvements les uns aprÃ©s les autres, et pour chaque boucle nous allons comparer la situation
	// de chaque zone sur les deux tableaux en prenant compte de la possibilitÃ© de dÃ©passement, par exemple nous comparons l'Ã©tat de la zone tape[0][0]
	// du tableau par dÃ©faut avec l'Ã©tat de la zone tape[0][0] du tableau capturÃ©, si comme moi vous avez rÃ©cupÃ©rez un tableau de 8 cases au lieu de 100, effectuer
	// une soustraction tel que x0-y0 ne donnera pas forcemment de rÃ©sultats cohÃ©rents, 130 - 1 ressemble plus Ã  une anomalie qu'Ã  un vrai rÃ©sultat. Pour ce faire
	// nous devons prendre la moitiÃ© du tableau de 100 dÃ©calÃ©.
	//
	// Ok tout est clair ? je vais m'en assurer :
	// tableau par dÃ©faut :
	// 0	1	2	3	4	5
	// 10	11	12	13	14	15
	// tableaux capturÃ©s :
	// 5	4	3	2	1	0
	// 15	14	13	12	11	10
	//
	// l'idÃ©e pour se sortir de ce cas est d'utiliser la moitiÃ© de notre tableau de 100 ainsi nous casterons moins loin
	// comment obtenir la moitiÃ© de 100 demandieZ vous ? hum
	// eh bien c'est tout simple, il suffit de diviser par deux Ã§a n'est pas que Ã§a.
	// aprÃ©s cela nous aurons nos valeurs direct de 0 Ã  5 vu que 100/2 = 50.
	// Le reste est simple on prend les valeurs des zones de nos tableaux et on calcul la distance entre ces deux zones. Simple non ?

	protected void _MatchGesture () {
		// Sentinel larger than any accepted cost, so the first gesture under the threshold always
		// wins.
		int currentCost = 1000000;
		int moveListSize = _gestures.Count;
		int cost = 0;
		List<int> _gestureMoves = null;
		GestureInfo _currentGestureInfo = null;

		for ( int i = 0; i < moveListSize; i++ ) {
			_gestureMoves = _gestures[ i ].Moves;
			cost = _CostLevel( _gestureMoves, _moves );

			// Only gestures costing at most DEFAULT_FIABILITY are candidates; ties keep the
			// earlier registered gesture.
			if ( cost <= DEFAULT_FIABILITY ) { // and fiability
				if ( cost < currentCost ) {
					currentCost = cost;
					_currentGestureInfo = _gestures[ i ];
				}
			}
		}

		// ca match ou pas ca match
		if ( _currentGestureInfo != null ) {
			_Dispatch( new GestureEvent( GestureEvent.GESTURE_MATCH, _currentGestureInfo.Datas, currentCost ) );
		}
		else if ( cost == 100000 && _moves.Count == 0 ) {
			// tap
			_Dispatch( new GestureEvent( GestureEvent.GESTURE_TAP ) );
		}
		else {
			// no match
			_Dispatch( new GestureEvent( GestureEvent.GESTURE_NO_MATCH ) );
		}
	}

	/// <summary>
	/// Circular distance between sectors: with 8 sectors, 7 and 1 differ by 2, not 6.
	/// </summary>
	private int _DifAngle ( double a, double b ) {
		int val = ( int )( Math.Abs( a - b ) );
		// Uses DEFAULT_PRECISION/2 as the wrap point, which equals half the sector count only
		// while both are 8.
		if ( val > DEFAULT_PRECISION / 2 ) {
			val = ( int )( DEFAULT_NB_SECTORS - val );
		}

		return val;
	}

	private List<List<int>> _Fill2DTable ( int w, int h, int f ) {
		List<List<int>> t = new List<List<int>>();
		for ( int i = 0; i < w; i++ ) {
			t.Add( new List<int>() );
			for ( int j = 0; j < h; j++ ) {
				t[ i ].Add( f );
			}
		}
		return t;
	}

	/// <summary>
	/// Dynamic-programming alignment cost between a stored pattern and the captured moves; smaller
	/// means closer.
	/// </summary>
	private int _CostLevel ( List<int> a, List<double> b ) {
		// A tap pattern costs 0 only when nothing was captured, otherwise the 100000 sentinel.
		if ( a[ 0 ] == -1 ) {
			// gestion de la detection d'un tap
			return ( b.Count == 0 ) ? 0 : 100000;
		}
		else {
			// Declaration du nombre de lignes et de colonnes de notre position.
			List<List<int>> m = _Fill2DTable( a.Count + 1, b.Count + 1, 0 );
			List<List<int>> d = _Fill2DTable( a.Count + 1, b.Count + 1, 0 );

			int i = 1;
			int j = 1;

			// en utilisant une sÃ©rie de boucles nous allons remplir chaque case de la table
			for ( ; i <= a.Count; i++ ) {
				for ( j = 1; j <= b.Count; j++ ) {
					m[ i ][ j ] = _DifAngle( a[ i - 1 ], b[ j - 1 ] );
				}
			}

			// on remplit la premiÃ©re ligne
			for ( j = 1; j <= b.Count; j++ ) {
				// Border cells are 100000 so every path must start from d[0][0].
				d[ 0 ][ j ] = 100000;
			}

			// on remplit la premiÃ©re colone
			for ( i = 1; i <= a.Count; i++ ) {
				d[ i ][ 0 ] = 100000;
			}

			d[ 0 ][ 0 ] = 0;

			//avec une série de boucle on fait le traitement pour remplir l'ensemble de la table avec le resultat du carment
			int C = 0;
			for ( i = 1; i <= a.Count; i++ ) {
				for ( j = 1; j <= b.Count; j++ ) {
					C = m[ i ][ j ];
					int insertion = d[ i - 1 ][ j ] + C;
					int suppression = d[ i ][ j - 1 ] + C;
					int dejap = d[ i - 1 ][ j - 1 ] + C;

					d[ i ][ j ] = Math.Min( Math.Min( insertion, suppression ), dejap );
				}
			}

			// on retourne le resultat du matching
			return d[ i - 1 ][ j - 1 ];
		}
	}
}
