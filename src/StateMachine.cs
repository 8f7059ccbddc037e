/*
 * Generic state machine: State<T> supplies do-nothing hooks that concrete states override.
 * StateMachine<T> keeps the owner, the current and the previous state, and forwards updates,
 * button input, back and home presses and the creature events to the current state, passing the
 * owner on every call.
 */
using System;
using UnityEngine;

public class State<T>
{
	 
	public virtual void enter(T owner) { }
	
    public virtual void exit(T owner) { }
	
    public virtual void update(T owner, float deltaTime) { }
	
	public virtual void onButtonDown(T owner, MyButton bt) { }
	
    public virtual void onButtonUp(T owner, MyButton bt) { }
	
    public virtual void onButtonClick(T owner, MyButton bt) { }
	
    /// <summary>
    /// By default a back press reports true; handleBackPress also returns true when no state is
    /// set.
    /// </summary>
    public virtual bool onBackPress(T owner) { return true; }
	
    public virtual void onHomePress(T owner) { }
	
	public virtual void reachUserRoom(T owner, Monster monster) {}
	
	public virtual void forceAttack(T owner, MonsterType monsterType) {}	

}

public class StateMachine<T>
{
	private T owner;
	private State<T> currentState;
	private State<T> preState;
	
	public float timeInState;
	
	public StateMachine(T _owner) {
		owner = _owner;
		currentState = null;
		preState = null;
	}
	
	public void update(float deltaTime)
    {
        if (currentState != null)  {
	         currentState.update(owner, deltaTime);
		}
		// Time keeps counting even while no state is set.
		timeInState += deltaTime;
    }
	
	public void initState(State<T> newState) {
		if (newState == null) {
			Debug.LogError("null state");
			return;
		}
		
		// Starts a state without calling exit on any earlier one, and clears the previous state.
		currentState = newState;
		currentState.enter(owner);
		preState = null;
		timeInState = 0;
	}
	
	public void changeState(State<T> newState) {
		if (newState == null) {
			Debug.LogError("null state");
			return;
		}
		
		// Changing to the state already current is ignored, so exit and enter do not run for it.
		if (newState == currentState) {
			Debug.LogWarning("new state == current state, "+newState);
			return;
		}
		
		// The outgoing state is recorded before exit runs, so backToPreState can return to it.
		preState = currentState;
		
		if (currentState != null) {
	           currentState.exit(owner);
		}
		
        currentState = newState;
		
	   	if (currentState != null) {
	           currentState.enter(owner);
		}
		
		timeInState = 0;
	}
	
	//回到之前的状态
	public void backToPreState() {
		if (preState == currentState) {
			Debug.LogError("prestate == currentState");
		}
		
		// With no previous state, changeState logs an error and nothing changes.
		changeState(preState);
	}
	
	//是不是现在的状态
	public Boolean isInState(State<T> state) {
		// States are compared by reference.
		if (state == currentState) {
			return true;
		}
		return false;
	}
	
	//是不是之前的状态
	public Boolean isPreState(State<T> state) {
		if (preState == state) {
			return true;
		}
		return false;
	}
	
	public void handleButtonDown(MyButton bt) {
		if (currentState != null)  {
            currentState.onButtonDown(owner, bt);
	    }	
	}
	
	public void handleButtonUp(MyButton bt) {
		if (currentState != null)  {
            currentState.onButtonUp(owner, bt);
		}
	}
	
	public void handleButtonClick(MyButton bt) {
		if (currentState != null)  {
            currentState.onButtonClick(owner, bt);
		}
	}	
	
	public bool handleBackPress() {
		if (currentState != null)  {
            return currentState.onBackPress(owner);
		}
		return true;
	}
	
	public void handleHomePress() {
		if (currentState != null)  {
           currentState.onHomePress(owner);
		}
	}
	
	public void reachUserRoom(Monster monster) {
		if (currentState != null) {
		    currentState.reachUserRoom(owner, monster);
	    }
	}
	
	public void forceAttack(MonsterType monsterType) {
		if (currentState != null) {
		    currentState.forceAttack(owner, monsterType);
	    }
	}	
}
