package com.ralbevex.fetch.request;

/** A header that a request sends with its HTTP GET. */
public final class Header {
	private final String header;
	private final String value;

	public Header(String header, String value) {
		this.header = header;
		this.value = value;
	}

	public String getHeader() {
		return header;
	}

	public String getValue() {
		return value;
	}
}
