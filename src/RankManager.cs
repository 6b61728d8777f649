/*
 * Shows a top-three leaderboard and the player's rank from the Parse class LeaderboardTJ, and
 * uploads the stored Score when it reaches the saved BestScore. Queries run as tasks whose
 * continuations only build strings and set flags; Update later copies those into the TextMesh
 * objects. Nothing is queried unless a Parse user is logged in. Every query sorts by currentMode,
 * which SetModeTextVariable must set before any query starts.
 */
using UnityEngine;
using System.Collections.Generic;
using Parse;

public class RankManager : MonoBehaviour {

	private int BestScore,mode1LNo,mode2LNo,mode3LNo;
	private string currentMode;
	
	/// <summary>
	/// Set from task continuations and consumed once by Update, which performs all TextMesh
	/// changes.
	/// </summary>
	private bool isTopRanking,isPlayerRanking;
	public TextMesh rankers,levelsRa;
	private int rankercount;
	private string rankerString=string.Empty,levelRaString=string.Empty;
	public GameObject rankerObj;
	
	//Setting player text 
	public TextMesh yourRank;
	private int rankCount;
	private string playerRank;
	private bool isfoundOnLeaderboard;
    
    void Start () {
		if(ParseUser.CurrentUser != null){
			SetModeTextVariable();
			GetTop3Rankers();
			rankers.text="Please Wait While\nGetting Ranks List";
			GetPlayerRankPos();
			SetResult();

		}else{
			rankers.text="Your Are Not Login";
		}
	}
	
	void SetModeTextVariable(){
		BestScore=PlayerPrefs.GetInt("Score");
		currentMode="Score";
	}
	
	void SetResult()
	{
		// An equal score also uploads. With no saved BestScore, GetInt returns 0, so any
		// non-negative score passes.
		if(BestScore>=PlayerPrefs.GetInt("BestScore")){
			PlayerPrefs.SetInt("BestScore",BestScore);
			
			CheckUserLeaderboard();
		}
	}

	void Update()
	{
		if(isTopRanking)
		{
			SetText();
			isTopRanking=false;
		}
		if(isPlayerRanking)
		{
			yourRank.text=playerRank;
			isPlayerRanking=false;
		}
	}
	
	void GetTop3Rankers()
	{
		ParseQuery<ParseObject> query =ParseObject.GetQuery("LeaderboardTJ").OrderByDescending(currentMode).Limit(3);
		query.FindAsync().ContinueWith(t => {			
			// A failed or cancelled query gives no rows, so SetText shows the connectivity message.
			IEnumerable<ParseObject> results = t.IsFaulted || t.IsCanceled ? new List<ParseObject>() : t.Result;
			Debug.Log("Its Fails What happen Dude");
			foreach(ParseObject row in results)
			{
				rankercount++;
				double score = row.Get<double>(currentMode);
				string userName = row.Get<string>("playerName");

				// Example: "abcdefghijkl" is shown as "abcdefghi--".
				if(userName.Length>9)
				{
					rankerString=rankerString+"\n"+rankercount+". "+userName.Substring(0,9)+"--";
				}else
				{
					rankerString=rankerString+"\n"+rankercount+". "+userName;
				}
				
				// Score lines start with a newline too, so each score sits on the same line as its
				// name.
				levelRaString=levelRaString+"\n  : "+score;
			}

			// Handle the result
			if (t.IsCanceled || t.IsFaulted)
			{
				Debug.Log("Its Fails");
			}
			if(t.IsCompleted)
			{
				isTopRanking=true;			
			}
		});
	}
	
	void CheckTextTest()
	{
	}
	
	/// <summary>
	/// An empty list, whether from no rows or a failed query, shows the connectivity message
	/// instead.
	/// </summary>
	void SetText()
	{
		if(rankerString!=string.Empty)
		{
			rankerObj.transform.localPosition =new Vector3(rankerObj.transform.localPosition.x,0.57f,rankerObj.transform.localPosition.z);
			levelsRa.gameObject.transform.localPosition =new Vector3(levelsRa.gameObject.transform.localPosition.x,0.57f,levelsRa.gameObject.transform.localPosition.z);
			rankers.text=rankerString;
			levelsRa.text=levelRaString;
		}else
		{
			rankers.text="Check Internet\nConnection";
		}
	}
	
	void GetPlayerRankPos()
	{
		ParseQuery<ParseObject> query =ParseObject.GetQuery("LeaderboardTJ").OrderByDescending(currentMode);
		query.FindAsync().ContinueWith(t => {			
			IEnumerable<ParseObject> results = t.Result;
			foreach(ParseObject row in results)
			{
				double score = row.Get<double>(currentMode);
				string userName = row.Get<string>("playerName");
				Debug.Log(string.Empty+userName+" Score: "+score);
				// Rank is this 1-based row position; if the username appears more than once, the
				// last matching row wins.
				rankCount++;
				
				if(userName==ParseUser.CurrentUser.Username)
				{
					Debug.Log("Your Rank"+rankCount);
					playerRank="Your Rank is "+rankCount;
				}
				// Handle the result
				if(t.IsCompleted)
				{
					// Set only while rows are being read, so with no rows the rank text never
					// changes.
					isPlayerRanking=true;			
				}
			}
		});
	}

	void CheckUserLeaderboard()
	{
		// Only the player's own rows are asked for, so a row beyond the default result page is still found.
		ParseQuery<ParseObject> query =ParseObject.GetQuery("LeaderboardTJ").WhereEqualTo("playerName", ParseUser.CurrentUser.Username).OrderByDescending(currentMode);
		query.FindAsync().ContinueWith(t => {			
			IEnumerable<ParseObject> results = t.Result;
			foreach(ParseObject row in results)
			{
				string userName = row.Get<string>("playerName");
				
				if(userName==ParseUser.CurrentUser.Username)
				{
					Debug.Log(userName);
					row[currentMode]=BestScore;
					row.SaveAsync();
					
					isfoundOnLeaderboard=true;
				}
			}
			
			// Handle the result
			if(t.IsCompleted)	
			{
				Debug.Log("Going To Complete"+isfoundOnLeaderboard);
				// Creates a new row only when no existing row matched the username.
				if(!isfoundOnLeaderboard)
				{
					CreateUserForLeaderboard();
				}								
			}// End If Complet
		});
	}
	
	void CreateUserForLeaderboard()
	{
           ParseObject score = new ParseObject("LeaderboardTJ");			
            // Writes the key "Score" directly, which matches the key currentMode uses elsewhere
            // only while SetModeTextVariable keeps it "Score".
            score["Score"] = BestScore;			
            score["playerName"] = ParseUser.CurrentUser.Username;            										
			score.SaveAsync();										
			
			Debug.Log("Its Created");
	}
	
}
