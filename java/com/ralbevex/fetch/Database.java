package com.ralbevex.fetch;

import android.content.ContentValues;
import android.content.Context;
import android.database.Cursor;
import android.database.sqlite.SQLiteDatabase;
import android.database.sqlite.SQLiteOpenHelper;
import android.os.Bundle;
import com.ralbevex.fetch.request.Header;
import java.util.ArrayList;
import java.util.List;

import static com.ralbevex.fetch.FetchService.*;

/** The stored requests; each read gives a request as the bundle that events and query results carry. */
final class Database extends SQLiteOpenHelper implements FetchConst {
	private static final String[] COLUMNS = {"id", "url", "file_path", "headers", "priority", "status", "error", "downloaded", "file_size"};

	Database(Context context) {
		super(context, "com.ralbevex.fetch.db", null, 1);
	}

	@Override
	public void onCreate(SQLiteDatabase db) {
		db.execSQL("CREATE TABLE requests (id INTEGER PRIMARY KEY AUTOINCREMENT, url TEXT NOT NULL,"
				+ " file_path TEXT NOT NULL UNIQUE, headers TEXT NOT NULL, priority INTEGER NOT NULL,"
				+ " status INTEGER NOT NULL, error INTEGER NOT NULL, downloaded INTEGER NOT NULL, file_size INTEGER NOT NULL)");
	}

	@Override
	public void onUpgrade(SQLiteDatabase db, int oldVersion, int newVersion) {}

	/** The new request's id, or -1 when it can't be stored. Headers are stored as "name\nvalue" lines. */
	long insert(String url, String filePath, List<Header> headers, int priority) {
		StringBuilder text = new StringBuilder();
		for (Header h : headers)
			text.append(h.getHeader()).append('\n').append(h.getValue()).append('\n');
		return getWritableDatabase().insert("requests", null, values("url", url, "file_path", filePath,
				"headers", text.toString(), "priority", priority, "status", STATUS_QUEUED, "error", NO_ERROR,
				"downloaded", 0L, "file_size", (long) DEFAULT_EMPTY_VALUE));
	}

	/** Sets the columns named in columnsAndValues, each followed by its value. */
	void update(long id, Object... columnsAndValues) {
		getWritableDatabase().update("requests", values(columnsAndValues), "id = ?", new String[] {String.valueOf(id)});
	}

	void delete(long id) {
		getWritableDatabase().delete("requests", "id = ?", new String[] {String.valueOf(id)});
	}

	Bundle get(long id) {
		List<Bundle> found = find("id = ?", null, id);
		return found.isEmpty() ? null : found.get(0);
	}

	/** The requests that match where (all for null), with its ? taking args. */
	List<Bundle> find(String where, String order, Object... args) {
		String[] selection = new String[args.length];
		for (int i = 0; i < args.length; i++)
			selection[i] = String.valueOf(args[i]);
		List<Bundle> requests = new ArrayList<>();
		try (Cursor c = getWritableDatabase().query("requests", COLUMNS, where, selection, null, null, order == null ? "id" : order)) {
			while (c.moveToNext()) {
				Bundle r = new Bundle();
				long downloaded = c.getLong(7), size = c.getLong(8);
				r.putLong(EXTRA_ID, c.getLong(0));
				r.putString(EXTRA_URL, c.getString(1));
				r.putString(EXTRA_FILE_PATH, c.getString(2));
				r.putInt(EXTRA_PRIORITY, c.getInt(4));
				r.putInt(EXTRA_STATUS, c.getInt(5));
				r.putInt(EXTRA_ERROR, c.getInt(6));
				r.putLong(EXTRA_DOWNLOADED_BYTES, downloaded);
				r.putLong(EXTRA_FILE_SIZE, size);
				r.putInt(EXTRA_PROGRESS, c.getInt(5) == STATUS_DONE ? 100 : size > 0 ? (int) (downloaded * 100 / size) : 0);
				ArrayList<Bundle> headers = new ArrayList<>();
				String[] lines = c.getString(3).split("\n", -1);
				for (int i = 0; i + 1 < lines.length; i += 2) {
					Bundle h = new Bundle();
					h.putString(EXTRA_HEADER_NAME, lines[i]);
					h.putString(EXTRA_HEADER_VALUE, lines[i + 1]);
					headers.add(h);
				}
				r.putParcelableArrayList(EXTRA_HEADERS, headers);
				requests.add(r);
			}
		}
		return requests;
	}

	private static ContentValues values(Object... columnsAndValues) {
		ContentValues values = new ContentValues();
		for (int i = 0; i < columnsAndValues.length; i += 2) {
			String column = (String) columnsAndValues[i];
			Object value = columnsAndValues[i + 1];
			if (value instanceof Integer)
				values.put(column, (Integer) value);
			else if (value instanceof Long)
				values.put(column, (Long) value);
			else
				values.put(column, (String) value);
		}
		return values;
	}
}
